/*
 * Runs the import options form against a job-cost company built from Rows and an estimate file
 * written from Estimate, then checks the XML the form produces. Options opens the company, writes
 * the estimate to a unique temp file and puts the server into the form before it is shown. Each
 * test then sets controls through private fields and presses OK inside Dialogs.Handle, and
 * Elements parses the resulting ItemsXml for XPath checks. One test runs the import entry point
 * without a server and expects only an error box.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Sage.ELNETIA.EstimatingInterface;
using Xunit;

namespace SageELNETIAEstimatingInterface.Tests
{
    /// <summary>The import options and the XML handed to the job-cost host, on an estimate that passes validation.</summary>
    public class ExportEstimateOptionsTests
    {
        /// <summary>
        /// Item 1 (WBS1 A, North) has labor from order quantity 12 rounded up by 5 and material
        /// from takeoff quantity 12 rounded to nearest 5. Item 2 (WBS1 B, South) has labor 7
        /// rounded down.
        /// </summary>
        private const string Estimate = @"<Estimate Database='D'><Information><WBSLevel Name='Building'/></Information>
  <Item Phase='03' Code='100' Description='Footings' TakeoffQuantity='12' TakeoffUnit='CY' Location='North' WBS1='A'>
    <Category Type='CATEGORY_LABOR' JobCostPhase='03-100' JobCostCategory='1' OrderUnit='CY' OrderQuantity='12' Price='10' Amount='120' QtyToJobCost='JC_ORDER_QTY' RoundUnit='5' RoundDir='RND_UP'/>
    <Category Type='CATEGORY_MATERIAL' JobCostPhase='03-100' JobCostCategory='2' OrderUnit='CY' OrderQuantity='13' Price='40' Amount='520' QtyToJobCost='JC_TAKEOFF_QTY' RoundUnit='5' RoundDir='RND_NEAREST'/>
  </Item>
  <Item Phase='03' Code='|' Description='Forms' TakeoffQuantity='7' TakeoffUnit='HR' Location='South' WBS1='B'>
    <Category Type='CATEGORY_LABOR' JobCostPhase='03-200' JobCostCategory='1' OrderUnit='HR' OrderQuantity='7' Price='10' Amount='70' QtyToJobCost='JC_ORDER_QTY' RoundUnit='5' RoundDir='RND_DOWN'/>
  </Item>
  <Addon Number='1' Description='Bond' CalculationType='ADDON_CALC_LUMP_SUM' JobCostPhase='01-500' JobCostCategory='5' Amount='850'/>
  <Addon Number='2' Description='Small tools' CalculationType='ADDON_CALC_QUANTITY' JobCostPhase='01-600' JobCostCategory='5' Amount='120'/>
</Estimate>";

        /// <summary>
        /// The job is stored as '10-001' while the tests pass "10001". Cost codes exist for extras
        /// A, North and South and for add-on phase 01-500, but not for 01-600.
        /// </summary>
        private const string Rows = "INSERT INTO FORMATS VALUES (16, '##-###'); INSERT INTO FORMATS VALUES (18, '##-###');" +
            "INSERT INTO JCM_MASTER_JC_COST_CONTROLS VALUES (0);" +
            "INSERT INTO JCM_MASTER_JOB (JOB, JDESC, JCSTACC) VALUES ('10-001', 'Office', '1');" +
            "INSERT INTO JCM_MASTER_EXTRA VALUES ('10-001', 'A', 'Building A', 1), ('10-001', 'North', 'North', 1), ('10-001', 'South', 'South', 1), ('10-001', '', '', 1);" +
            "INSERT INTO JCM_MASTER_COST_CODE (PJOB, PEXTRA, PHASE, PDESC, PGPHASE, PUDESC) VALUES " +
            "('10-001', 'A', '03-100', 'Footings', 0, 'CY'), ('10-001', 'North', '03-100', 'Footings', 0, 'CY'), ('10-001', 'South', '03-200', 'Forms', 0, 'HR')," +
            "('10-001', '', '01-500', 'Bond', 0, 'LS'), ('10-001', 'A', '01-500', 'Bond', 0, 'LS');";

        private static ExportEstimateOptions Options()
        {
            JobCost.OpenCompany(Rows);
            string path = Path.Combine(Path.GetTempPath(), "Import " + Guid.NewGuid().ToString("N") + ".pee");
            File.WriteAllText(path, Estimate);
            return (ExportEstimateOptions)JobCost.WithServer(new ExportEstimateOptions(path, "10001"));
        }

        private static T Control<T>(Form form, string name)
        {
            // Looks only at fields declared on the form's own type; a misspelt name makes GetField
            // return null and GetValue throw.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static XmlElement[] Elements(string xml, string path)
        {
            var document = new XmlDocument();
            document.LoadXml(xml.Replace("Item xml:space=\"preserve\"", "Item"));
            return document.SelectNodes(path).Cast<XmlElement>().ToArray();
        }

        [Fact]
        public void StartImportProcess_ReportsTheServerItCannotCreate_AndImportsNothing()
        {
            JobCost.OpenCompany(Rows);
            string xml = null;
            bool imported = true;
            // The one step closes the error box; a further dialog would get no step and be
            // cancelled with a recorded message, failing Assert.Single.
            var shown = Dialogs.Handle(() => imported = new ImportPEEstimate().StartImportProcess("Job.pee", "10001", ref xml),
                box => box.DialogResult = DialogResult.OK);

            // The estimating server's licence check (CreateInstanceLic, no ole32 here) stops the options dialog at Load.
            Assert.Contains("Estimating server error: ", Assert.Single(shown));
            Assert.False(imported);
            // The ref xml starts as null and must come back as "".
            Assert.Equal("", xml);
        }

        [Fact]
        public void OneWbsValue_Rounded_ImportsOnlyItsItems_WithRoundedQuantities()
        {
            var options = Options();
            var shown = Dialogs.Handle(() => options.ShowDialog(), dialog =>
            {
                Control<RadioButton>(dialog, "RoundYesRadioButton").Checked = true;
                Control<CheckBox>(dialog, "MapCheckBox").Checked = true;
                Control<ComboBox>(dialog, "SortLevelComboBox").SelectedItem = "Building";
                Control<RadioButton>(dialog, "SelectedWBSRadioButton").Checked = true;
                // The WBS list opens modally inside this step and the second step answers it, so
                // "A" is chosen before OK is pressed.
                Control<Button>(dialog, "WBSbtn").PerformClick();
                Control<Button>(dialog, "Okbutton").PerformClick();
            }, list =>
            {
                Dialogs.Find<ListBox>(list).Single().SelectedItem = "A";
                Dialogs.Find<Button>(list).First(b => b.DialogResult == DialogResult.OK).PerformClick();
            });

            // The two dialogs are the options form and the WBS list; their joined texts show on
            // failure.
            Assert.True(2 == shown.Count, string.Join("\n", shown));
            Assert.True(options.ImportValid, string.Join("\n", shown));
            XmlElement item = Elements(options.ItemsXml, "/Estimate/Items/Item").Single();
            Assert.Equal("A", item.GetAttribute("Extra"));
            // Phase '03-100' comes back without its hyphen.
            Assert.Equal("03100", item.GetAttribute("CostCode"));
            // Labor uses order quantity 12 rounded up to a multiple of 5, giving 15.
            Assert.Equal("15", item.GetAttribute("LaborQty"));
            // Material uses takeoff quantity 12 rounded to the nearest 5, giving 10, while its
            // cost keeps the Amount of 520.
            Assert.Equal("10", item.GetAttribute("MaterialQty"));
            Assert.Equal("520", item.GetAttribute("MaterialCost"));
            // Only Bond is expected; Small tools does not appear.
            Assert.Equal("Bond", Elements(options.ItemsXml, "/Estimate/Addons/Addon").Single().GetAttribute("Description"));
        }

        [Fact]
        public void AllLocations_NotRounded_ImportsEveryItemWithItsLocationAsExtra()
        {
            var options = Options();
            var shown = Dialogs.Handle(() => options.ShowDialog(), dialog =>
            {
                Control<RadioButton>(dialog, "RoundNoRadioButton").Checked = true;
                Control<CheckBox>(dialog, "MapCheckBox").Checked = true;
                // Index 1 is expected to make each item's Location its extra, giving North and
                // South.
                Control<ComboBox>(dialog, "SortLevelComboBox").SelectedIndex = 1;
                Control<RadioButton>(dialog, "AllWBSRadioButton").Checked = true;
                Control<Button>(dialog, "Okbutton").PerformClick();
            });

            Assert.True(options.ImportValid, string.Join("\n", shown));
            XmlElement[] items = Elements(options.ItemsXml, "/Estimate/Items/Item");
            Assert.Equal(new[] { "North", "South" }, items.Select(i => i.GetAttribute("Extra")).ToArray());
            // Without rounding, labor keeps order quantities 12 and 7; item 2's RND_DOWN would
            // otherwise give 5.
            Assert.Equal(new[] { "12", "7" }, items.Select(i => i.GetAttribute("LaborQty")).ToArray());
            // Item 2's code is '|' in the estimate, and "---" is expected as its Item attribute.
            Assert.Equal("---", items[1].GetAttribute("Item"));
        }
    }
}
