/*
 * Checks the main window's start state: it opens on the estimating database last opened through
 * EstWrapper and shows its folder in the status bar. Only the highlight button is enabled before a
 * condition is chosen. Showing the window runs its licence check, which refuses and closes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OstIntegrator;
using Sage.MINOVIO.OstManagedWrappers;
using Xunit;

namespace OstIntegrator.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainForm_StartsWithLastEstimatingDatabaseAndToolbarDisabled()
        {
            // A minimal estimating database with empty variable, item and assembly lists, in a
            // random folder.
            string database = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Estimating Db");
            Directory.CreateDirectory(database);
            File.WriteAllText(Path.Combine(database, "EstimatingDatabase.xml"),
                "<EstimatingDatabase><Variables/><Items/><Assemblies/></EstimatingDatabase>");
            using (var wrapper = new EstWrapper())
            {
                // Opening the database through EstWrapper makes it the one MainForm starts with.
                Assert.True(wrapper.OpenDatabase(database));
            }

            // As Program.Main creates it; Load (the licence check) does not run until it is shown.
            using (var form = new MainForm())
            {
                var status = form.Controls.OfType<StatusStrip>().Single();
                Assert.EndsWith("Estimating Db", status.Items["EstimatingDatabaseToolStripStatusLabel"].Text);

                var toolbar = form.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single();
                // Only the highlight button works with no condition selected; the assign and
                // estimate buttons stay disabled.
                Assert.True(toolbar.Items["SelectHilightedConditionStripButton"].Enabled);
                foreach (string button in new[] { "AssignItemToolStripButton", "AssignAssemblyToolStripButton",
                                                  "CreateEstimateToolStripButton", "ExistingEstimateToolStripButton" })
                {
                    Assert.False(toolbar.Items[button].Enabled);
                }

                // Shown, it loads: the takeoff licence is refused and the window closes.
                form.Show();
                Application.DoEvents();
                Assert.True(form.IsDisposed);
            }
        }
    }
}
