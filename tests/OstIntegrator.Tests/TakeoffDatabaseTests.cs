/*
 * Drives the takeoff integration's main window through its menus, condition tree and dialogs,
 * against a local SQL Server that holds sample takeoff databases. Each test builds a new window
 * with NewMainForm over a new estimating folder and opens a database through the SQL login dialog.
 * It then reads the tree, the properties grid or the saved attached-files XML back through
 * reflection on private fields. m_estimatingDatabase links NewMainForm to CloseAndReadOsti, and
 * passing true to NewMainForm reuses that folder, so a second window sees what the first one
 * saved. Dialog steps answer the dialogs in the order they appear.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.MINOVIO.OstManagedWrappers;
using TakeoffApplication;
using Xunit;

namespace OstIntegrator.Tests
{
    /// <summary>
    /// Takeoff databases and the condition tree, on the stand-in SQL Server's sample database.
    /// </summary>
    [Collection("Takeoff")]
    public class TakeoffDatabaseTests
    {
        /// <summary>
        /// Shared by every test in the Takeoff collection, so a test that edits a database directly
        /// must use the Scratch copy.
        /// </summary>
        private readonly TakeoffServer m_server;
        /// <summary>
        /// Folder of the current estimating database; NewMainForm sets it and CloseAndReadOsti
        /// reads it to find the saved file, so both must act on the same test's window.
        /// </summary>
        private string m_estimatingDatabase;

        public TakeoffDatabaseTests(TakeoffServer server)
        {
            m_server = server;
        }

        #region Helpers

        /// <summary>
        /// The main window as Program.Main creates it, over a new estimating database, nothing highlighted.
        /// </summary>
        private MainForm NewMainForm(bool sameEstimatingDatabase = false)
        {
            // With true the previous window's folder is kept, so its saved file and filter carry
            // over; a first call with true would hand null to CreateDirectory, which throws.
            if (!sameEstimatingDatabase)
                m_estimatingDatabase = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Estimating Db");
            Directory.CreateDirectory(m_estimatingDatabase);
            // Rewritten on every call, with one item (phase 03, code 100) that the assignment test
            // later adds to a condition.
            File.WriteAllText(Path.Combine(m_estimatingDatabase, "EstimatingDatabase.xml"),
                "<EstimatingDatabase><Variables/><Items><Item Phase='03' Code='100' Description='Concrete slab' TakeoffUnit='CY' Formula=''/></Items><Assemblies/></EstimatingDatabase>");
            // The wrapper must open the database successfully before MainForm is built over it.
            using (var wrapper = new EstWrapper())
                Assert.True(wrapper.OpenDatabase(m_estimatingDatabase));
            // Clears any highlight an earlier test left, so the window starts with nothing
            // highlighted.
            OstOpenAutomation.Highlight(null, 0, 0);
            var form = new MainForm();
            // The tree selects (AfterSelect) once it has a window; a hidden window does not load.
            Assert.NotEqual(IntPtr.Zero, Tree(form).Handle);
            Assert.False(form.IsDisposed);
            return form;
        }

        /// <summary>
        /// Looks the field up by name on the runtime type; a wrong name gives null and then a
        /// NullReferenceException, and a wrong T gives an InvalidCastException, so renamed designer
        /// fields break the tests here.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Fills in and accepts the Open SQL database dialog.
        /// </summary>
        private Action<Form> SqlLogin(string database, string password = TakeoffServer.Password) => f =>
        {
            Dialogs.Find<TextBox>(f, "ServerTextBox").Text = "127.0.0.1," + m_server.Port;
            Dialogs.Find<ComboBox>(f, "DatabaseComboBox").Text = database;
            Dialogs.Find<RadioButton>(f, "SqlRadioButton").Checked = true;
            Dialogs.Find<TextBox>(f, "LoginTextBox").Text = TakeoffServer.Login;
            Dialogs.Find<TextBox>(f, "PasswordTextBox").Text = password;
            // Accepting closes this dialog; an error box that follows is a separate dialog and
            // goes to the next step.
            Dialogs.Find<Button>(f, "OkButton").PerformClick();
        };

        /// <summary>
        /// The first entry Dialogs.Answer records is the login dialog itself, so Skip(1) keeps only
        /// messages shown after it, and any such message fails the open.
        /// </summary>
        private void OpenSql(MainForm form, string database) =>
            Assert.Empty(Dialogs.Answer(Field<ToolStripMenuItem>(form, "openAnOstSqlDatabaseToolStripMenuItem").PerformClick, SqlLogin(database)).Skip(1));

        /// <summary>
        /// Selects a node in the tree, as a click does; no message may appear.
        /// </summary>
        private static void Select(MainForm form, TreeNode node) =>
            Assert.Empty(Dialogs.Answer(() => Tree(form).SelectedNode = node));

        /// <summary>
        /// All the tree helpers reach the tree through this one private field name.
        /// </summary>
        private static TreeView Tree(MainForm form) => Field<TreeView>(form, "ConditionTreeView");

        /// <summary>
        /// The visible tree as "node(child, child)".
        /// </summary>
        private static string Outline(TreeNodeCollection nodes) =>
            string.Join(", ", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Outline(n.Nodes) + ")" : "")));

        /// <summary>
        /// Walks the path one level at a time; Single throws when a level lacks the text or holds
        /// it twice, and an empty path returns null.
        /// </summary>
        private static TreeNode Node(MainForm form, params string[] path)
        {
            TreeNodeCollection nodes = Tree(form).Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// The properties grid as "name=value unit" rows.
        /// </summary>
        private static string[] Properties(MainForm form) =>
            Field<DataGridView>(form, "ConditionPropertiesDataGridView").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)).Trim()).ToArray();

        #endregion

        /// <summary>
        /// The sample database as Outline renders it: the database node, then Condition Styles and
        /// the projects, each grouped by condition type.
        /// </summary>
        private const string SampleOutline =
            "SAMPLETAKEOFF(Condition Styles(Linear(Standard Wall)), " +
            "Office Building(Area(2 - Slab on Grade), Count(3 - Doors), Linear(1 - Interior Wall)), " +
            "Warehouse(Area(1 - Roof Deck), Linear(2 - Perimeter Footing)))";

        /// <summary>
        /// Reaches a menu item or toolbar button by its private field name, so both kinds are
        /// clicked the same way.
        /// </summary>
        private static void Click(MainForm form, string item) => Field<ToolStripItem>(form, item).PerformClick();

        /// <summary>
        /// Shown, the window loads: the takeoff licence is refused, it closes and writes OSTI.xml.
        /// </summary>
        private string CloseAndReadOsti(MainForm form)
        {
            // Show starts the load and DoEvents lets it run; the refused licence must have closed
            // and disposed the form before the file is read.
            form.Show();
            Application.DoEvents();
            Assert.True(form.IsDisposed);
            // The saved file lies under the estimating folder that NewMainForm chose.
            return File.ReadAllText(Path.Combine(m_estimatingDatabase, "pvData", "pes_dat", "AttachedFiles", "OSTI.xml"));
        }

        [Fact]
        public void OpenSqlDatabase_ShowsProjectsAndConditionsAndJoinsOsti()
        {
            using (MainForm form = NewMainForm())
            {
                OpenSql(form, "SampleTakeoff");
                Assert.Equal(SampleOutline, Outline(Tree(form).Nodes));
                Assert.Contains("OST Database: SAMPLETAKEOFF", Dialogs.Find<ToolStripStatusLabel>(form, "OstDatabaseToolStripStatusLabel").Text);
                Assert.Contains($"Path=\"{m_server.PathOf("SampleTakeoff")}\"", CloseAndReadOsti(form));
            }
        }

        [Fact]
        public void OpenSqlDatabase_WrongLoginOrUnknownDatabaseAsksAgain_CancelLeavesTree()
        {
            using (MainForm form = NewMainForm())
            {
                // Trace of the five recorded dialogs: login with a wrong password, its error
                // answered OK, login with an unknown database, its error answered OK, then the
                // login shown again and cancelled.
                var shown = Dialogs.Answer(() => Click(form, "openAnOstSqlDatabaseToolStripMenuItem"),
                    SqlLogin("SampleTakeoff", "wrong"), Dialogs.Click(DialogResult.OK),
                    SqlLogin("NoSuchDatabase"), Dialogs.Click(DialogResult.OK),
                    Dialogs.Click(DialogResult.Cancel));
                Assert.Equal(5, shown.Count);
                Assert.Contains("Login failed for user 'ost'.", shown[1]);
                Assert.Contains("Cannot open database \"NoSuchDatabase\"", shown[3]);
                // Cancelling after the failed logins must leave the tree empty.
                Assert.Empty(Tree(form).Nodes);
            }
        }

        [Fact]
        public void OpenAccessDatabase_CannotOpenUnderMono_ReportsIt()
        {
            // An empty file with the .mdb extension, so the file dialog accepts the name but the
            // open still fails.
            string mdb = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mdb");
            File.WriteAllText(mdb, "");
            // Mono's file dialog falls back to the desktop folder and stops at a message when it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            using (MainForm form = NewMainForm())
            {
                var shown = Dialogs.Answer(() => Click(form, "openAnOstAccessDatabaseToolStripMenuItem"), f =>
                {
                    // Picks the file-name box: exactly ComboBox rather than a subclass, with the
                    // editable DropDown style.
                    f.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = mdb;
                    ((Button)f.AcceptButton).PerformClick();
                }, Dialogs.Click(DialogResult.OK));
                // The message answered by the OK step must be the last one recorded.
                Assert.Equal("Database Not Opened: The selected database could not be opened by OST.", shown.Last());
                Assert.Empty(Tree(form).Nodes);
            }
        }

        [Fact]
        public void Tree_SelectingProjectConditionTemplateAndAssignmentShowsProperties_ExpandCollapse()
        {
            using (MainForm form = NewMainForm())
            {
                OpenSql(form, "SampleTakeoff");
                // A project shows its name, status and folder.
                Select(form, Node(form, "SAMPLETAKEOFF", "Office Building"));
                Assert.Equal(new[] { "Name Office Building", "Status Bidding", "Folder Commercial" }, Properties(form));

                TreeNode wall = Node(form, "SAMPLETAKEOFF", "Office Building", "Linear", "1 - Interior Wall");
                Select(form, wall);
                // Kept so the assignment selected below can be compared with its condition.
                string[] wallProperties = { "Depth 0 inch", "Height 108 inch", "Thickness 4.875 inch", "Width 0 inch",
                                            "Quantity 1 - Length 245.5 LF", "Quantity 2 - Surface area (both sides) 4419 SF" };
                Assert.Equal(wallProperties, Properties(form));

                // A template under Condition Styles has zero quantities and a third quantity with
                // no description.
                Select(form, Node(form, "SAMPLETAKEOFF", "Condition Styles", "Linear", "Standard Wall"));
                Assert.Equal(new[] { "Depth 0 inch", "Height 96 inch", "Thickness 4.5 inch", "Width 0 inch",
                                     "Quantity 1 - Length 0 LF", "Quantity 2 - Surface area (both sides) 0 SF", "Quantity 3 0 EA" }, Properties(form));

                TreeNode database = Node(form, "SAMPLETAKEOFF");
                // Context menu items are matched on their text, including the ampersand mnemonic
                // marker.
                database.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&Expand all").PerformClick();
                // Expand all must open the nested levels, not only the database node.
                Assert.True(wall.Parent.IsExpanded && wall.Parent.Parent.IsExpanded);
                database.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Co&llapse database").PerformClick();
                Assert.False(database.IsExpanded);

                // Adds the item that NewMainForm wrote to the wall condition; the returned
                // assignment carries its new tree node.
                AssignmentInfo assignment = ((ConditionInfo)wall.Tag).AddItem("03", "100", "Concrete slab");
                Select(form, assignment.Node);
                Assert.Equal(wallProperties, Properties(form));
                // Selecting an assignment shows its condition's properties plus the item as "Item:
                // phase code - description".
                Assert.Equal("Item: 03 100 - Concrete slab", Dialogs.Find<TextBox>(form, "ItemOrAssemblyTextBox").Text);
            }
        }

        [Fact]
        public void MetricDatabase_ShowsDimensionsInMillimetres()
        {
            using (MainForm form = NewMainForm())
            {
                // Metric is the sample with MeasureBase set to 1, so lengths show in millimetres:
                // 96 inch × 25.4 = 2438.4 mm.
                OpenSql(form, "Metric");
                Select(form, Node(form, "METRIC", "Condition Styles", "Linear", "Standard Wall"));
                Assert.Equal("Height 2438.4 mm", Properties(form)[1]);
                Select(form, Node(form, "METRIC", "Warehouse", "Linear", "2 - Perimeter Footing"));
                // 304.8 mm is 12 inch and 609.6 mm is 24 inch, while the quantity units LF and CY
                // stay as stored.
                Assert.Equal(new[] { "Depth 304.8 mm", "Height 0 mm", "Thickness 0 mm", "Width 609.6 mm",
                                     "Quantity 1 - Length 600 LF", "Quantity 2 - Volume 44.44 CY" }, Properties(form));
            }
        }

        [Fact]
        public void Refresh_ShowsConditionsAddedAndRemovedInTheTakeoffDatabase()
        {
            using (MainForm form = NewMainForm())
            {
                // Scratch is the copy tests may change, so editing it leaves the sample and metric
                // databases intact for the other tests.
                OpenSql(form, "Scratch");
                // Same address and login as the dialog, used to change the database while the
                // window still shows the old tree.
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = "127.0.0.1," + m_server.Port,
                    InitialCatalog = "Scratch", UserID = TakeoffServer.Login, Password = TakeoffServer.Password };
                using (var connection = new System.Data.SqlClient.SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    new System.Data.SqlClient.SqlCommand("DELETE FROM BidConditions WHERE UID = 13", connection).ExecuteNonQuery();
                    // The new condition has RefNo 4, name Windows and type 3; the tree labels it
                    // "RefNo - Name".
                    new System.Data.SqlClient.SqlCommand("INSERT INTO BidConditions (UID, BidUID, RefNo, CdnTypeUID, GUID, Name, Type, IsTemplate) VALUES (14, 1, 4, 3, '{A0000000-0000-0000-0000-000000000014}', 'Windows', 3, 0)", connection).ExecuteNonQuery();
                }
                Assert.Empty(Dialogs.Answer(() => Click(form, "refreshProjectToolStripMenuItem")));
                // After Refresh the Count folder must list only the inserted condition, with no
                // node left for the deleted row.
                Assert.Contains("Office Building(Area(2 - Slab on Grade), Count(4 - Windows), Linear(1 - Interior Wall))", Outline(Tree(form).Nodes));
            }
        }

        [Fact]
        public void SelectHighlighted_SelectsTheHighlightedCondition_OrTheDatabaseWithoutProject_OrAsksToOpenOne()
        {
            using (MainForm form = NewMainForm())
            {
                OpenSql(form, "SampleTakeoff");
                // Highlight takes the path in the form PathOf gives, so it must match the key the
                // tree holds.
                OstOpenAutomation.Highlight(m_server.PathOf("SampleTakeoff"), 2, 22);
                Assert.Empty(Dialogs.Answer(() => Click(form, "SelectHilightedConditionStripButton")));
                Assert.Equal("2 - Perimeter Footing", Tree(form).SelectedNode.Text);

                // No highlighted project: "No highlighted project." is expected, and the database is selected.
                OstOpenAutomation.Highlight(m_server.PathOf("SampleTakeoff"), 0, 0);
                Assert.Empty(Dialogs.Answer(() => Click(form, "SelectHilightedConditionStripButton")));
                Assert.Equal("SAMPLETAKEOFF", Tree(form).SelectedNode.Text);

                OstOpenAutomation.Highlight(null, 0, 0);
                // With no database highlighted, two messages follow, each answered OK; the first
                // has an empty title.
                var shown = Dialogs.Answer(() => Click(form, "SelectHilightedConditionStripButton"), Dialogs.Click(DialogResult.OK), Dialogs.Click(DialogResult.OK));
                Assert.Equal(new[] { ": No highlighted database.", "Open a database in OST: Open a database in the OST application, highlight a project or condition, and then click the 'Select Highlighted Condition' tool bar button.\n(The icon with the yellow circle with an arrow pointing to it.)" }, shown);
            }
        }

        /// <summary>
        /// Checks or clears one status in the project filter dialog and accepts it.
        /// </summary>
        private static void Filter(MainForm form, string status, bool show) =>
            Dialogs.Answer(() => Click(form, "viewProjectFilterToolStripMenuItem"), f =>
            {
                // The status must be in the list; otherwise IndexOf gives -1 and SetItemChecked
                // throws.
                var list = Dialogs.Find<CheckedListBox>(f, "StatusCheckedListBox");
                list.SetItemChecked(list.Items.IndexOf(status), show);
                Dialogs.Find<Button>(f, "OkButton").PerformClick();
            });

        [Fact]
        public void ProjectStatusFilter_HidesProjects_IsSavedAndRestored()
        {
            using (MainForm form = NewMainForm())
            {
                OpenSql(form, "SampleTakeoff");
                // Clearing Awarded must hide the Warehouse project.
                Filter(form, "Awarded", false);
                Assert.DoesNotContain("Warehouse", Outline(Tree(form).Nodes));
                // Closing writes the filter to the saved file that the restart below reads.
                CloseAndReadOsti(form);
            }
            // Restarted, the program lists the database again (OSTI.xml) with the saved filter.
            using (MainForm form = NewMainForm(true))
            {
                // Reopened on the same folder, the window lists the database without a login and
                // keeps the saved filter.
                Assert.DoesNotContain("Warehouse", Outline(Tree(form).Nodes));
                Filter(form, "Awarded", true);
                // Checking the status again restores the full outline.
                Assert.Equal(SampleOutline, Outline(Tree(form).Nodes));
                CloseAndReadOsti(form);
            }
        }

        [Fact]
        public void RemoveDatabaseFromList_OnlyWhenConfirmed()
        {
            using (MainForm form = NewMainForm())
            {
                OpenSql(form, "SampleTakeoff");
                // The first context menu item is taken to be the remove command.
                MenuItem remove = Node(form, "SAMPLETAKEOFF").ContextMenu.MenuItems[0];
                // Answering No must keep the database in the tree.
                Dialogs.Answer(remove.PerformClick, Dialogs.Click(DialogResult.No));
                Assert.Single(Tree(form).Nodes);
                var shown = Dialogs.Answer(remove.PerformClick, Dialogs.Click(DialogResult.Yes));
                Assert.Equal("Remove OST Database from List?: Are you sure you want to remove OST database from the list?", shown.Single());
                Assert.Empty(Tree(form).Nodes);
                // Removal also drops the database from the saved file.
                Assert.DoesNotContain("SAMPLETAKEOFF", CloseAndReadOsti(form));
            }
        }

        /// <summary>
        /// Opens the Settings dialog, returns what it shows (append, skip zero, SQL login), then sets and closes it.
        /// </summary>
        private static bool[] EditSettings(MainForm form, bool append, string button)
        {
            // Set inside the dialog step and returned after Answer, so it stays null if the dialog
            // never appears.
            bool[] shown = null;
            Dialogs.Answer(() => Click(form, "toolStripMenuItem1"), f =>
            {
                var appendBox = Dialogs.Find<CheckBox>(f, "AppendCondNameCheckBox");
                var skipBox = Dialogs.Find<CheckBox>(f, "SkipZeroConditionsCheckBox");
                var sqlButton = Dialogs.Find<RadioButton>(f, "sqlAuthenticationRadioButton");
                shown = new[] { appendBox.Checked, skipBox.Checked, sqlButton.Checked };
                appendBox.Checked = append;
                // Both boxes take the append value, and SQL authentication is chosen exactly when
                // append is true.
                skipBox.Checked = append;
                (append ? sqlButton : Dialogs.Find<RadioButton>(f, "windowsAuthenticationRadioButton")).Checked = true;
                Dialogs.Find<Button>(f, button).PerformClick();
            });
            return shown;
        }

        [Fact]
        public void Settings_SavedOnOk_UnchangedOnCancel()
        {
            using (MainForm form = NewMainForm())
            {
                // Worked sequence: OK with true turns all three on; Cancel with false shows them
                // on and keeps them; OK with false shows them on, then saves them off; the last
                // Cancel shows them all off.
                EditSettings(form, true, "OkButton");
                Assert.Equal(new[] { true, true, true }, EditSettings(form, false, "CancelButton"));
                Assert.Equal(new[] { true, true, true }, EditSettings(form, false, "OkButton"));
                Assert.Equal(new[] { false, false, false }, EditSettings(form, false, "CancelButton"));
            }
        }
    }
}
