/*
 * Drives the main window without showing it, through reflection on its private fields and through
 * Dialogs.Answer, which answers each modal dialog an action opens, in order. NewMainForm copies
 * the sample estimating database into a fresh temporary folder, opens it with EstWrapper and
 * connects the window to a takeoff database on the TakeoffServer fixture. Tests then build
 * assignments, either in code with Assign or through the toolbar and menus, and check the tree,
 * the mapping grid, the generated estimate files, OSTI.xml and the saved settings. The Scratch
 * database is changed with SQL and stays changed, so statements that alter it first undo their own
 * earlier runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Sage.MINOVIO.OstManagedWrappers;
using TakeoffApplication;
using Xunit;

namespace OstIntegrator.Tests
{
    /// <summary>
    /// Assignments, mappings and takeoff into estimates, over the sample estimating database
    /// (SampleData/SampleEstimating) and the stand-in SQL Server's sample takeoff database.
    /// </summary>
    [Collection("Takeoff")]
    public class EstimatingTests
    {
        /// <summary>
        /// The project GUID that every Office Building line carries in a generated estimate, and
        /// the one a line must carry to be replaced in an existing estimate.
        /// </summary>
        private const string OfficeGuid = "{6F1C2A10-3B4D-4E5F-8A9B-0C1D2E3F4A51}";
        private readonly TakeoffServer m_server;
        /// <summary>
        /// The folder of the estimating database the current window uses; NewMainForm replaces it
        /// unless asked to reuse it, and CloseAndReadOsti reads OSTI.xml below it.
        /// </summary>
        private string m_estimatingDatabase;

        public EstimatingTests(TakeoffServer server)
        {
            m_server = server;
        }

        #region Helpers

        /// <summary>A copy of the sample estimating database in a new folder.</summary>
        private static string NewEstimatingDatabase()
        {
            // A random folder name per call, so tests never share or overwrite one another's
            // estimating database.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Sample Estimating");
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData", "SampleEstimating", "EstimatingDatabase.xml"),
                Path.Combine(folder, "EstimatingDatabase.xml"));
            return folder;
        }

        /// <summary>The main window as Program.Main creates it, over the sample estimating database, with the takeoff database open.</summary>
        private MainForm NewMainForm(string takeoffDatabase = "SampleTakeoff", bool sameEstimatingDatabase = false)
        {
            // Reusing the folder lets a second window open the database, and the OSTI.xml, that an
            // earlier window wrote.
            if (!sameEstimatingDatabase)
                m_estimatingDatabase = NewEstimatingDatabase();
            // Opening the database here makes it the last one used, which the new MainForm then
            // starts with.
            using (var wrapper = new EstWrapper())
                Assert.True(wrapper.OpenDatabase(m_estimatingDatabase));
            OstOpenAutomation.Highlight(null, 0, 0);
            var form = new MainForm();
            // Reading Handle creates the tree view's native window although the form is never
            // shown; the test also checks that this succeeds.
            Assert.NotEqual(IntPtr.Zero, Field<TreeView>(form, "ConditionTreeView").Handle);
            // A null name skips connecting to a takeoff database, leaving the tree empty.
            if (takeoffDatabase != null)
                Dialogs.Answer(Field<ToolStripMenuItem>(form, "openAnOstSqlDatabaseToolStripMenuItem").PerformClick, f =>
                {
                    // The "host,port" form points the client at the fixture's port rather than the
                    // default SQL Server port.
                    Dialogs.Find<TextBox>(f, "ServerTextBox").Text = "127.0.0.1," + m_server.Port;
                    Dialogs.Find<ComboBox>(f, "DatabaseComboBox").Text = takeoffDatabase;
                    Dialogs.Find<RadioButton>(f, "SqlRadioButton").Checked = true;
                    Dialogs.Find<TextBox>(f, "LoginTextBox").Text = TakeoffServer.Login;
                    Dialogs.Find<TextBox>(f, "PasswordTextBox").Text = TakeoffServer.Password;
                    Dialogs.Find<Button>(f, "OkButton").PerformClick();
                });
            return form;
        }

        /// <summary>
        /// Reads a field by name, public or not; a wrong name yields a null FieldInfo and so a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        private static void Click(MainForm form, string item) => Field<ToolStripItem>(form, item).PerformClick();

        /// <summary>
        /// Walks the tree one level per path entry by exact node text; Single throws if a level has
        /// no match or more than one, and an empty path returns null.
        /// </summary>
        private static TreeNode Node(MainForm form, params string[] path)
        {
            TreeNodeCollection nodes = Field<TreeView>(form, "ConditionTreeView").Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                // Text must match exactly, so a database name is given in the case the tree shows,
                // such as "SAMPLETAKEOFF".
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            return node;
        }

        private static TreeNode Wall(MainForm form, string database = "SAMPLETAKEOFF") => Node(form, database, "Office Building", "Linear", "1 - Interior Wall");

        /// <summary>
        /// Selecting a node must open no dialog; Answer would cancel one and the assertion would
        /// fail.
        /// </summary>
        private static void Select(MainForm form, TreeNode node) => Assert.Empty(Dialogs.Answer(() => node.TreeView.SelectedNode = node));

        /// <summary>
        /// Finds the context menu entry by its exact text, ampersand included, and answers the
        /// dialogs its click opens.
        /// </summary>
        private static List<string> Menu(TreeNode node, string text, params Action<Form>[] answers) =>
            Dialogs.Answer(node.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text).PerformClick, answers);

        /// <summary>Picks the row that starts with the key in the estimating engine's item or assembly list.</summary>
        private static Action<Form> Pick(string key) => f =>
        {
            var list = Dialogs.Find<ListView>(f, "m_list");
            // The subitems are joined with spaces and followed by a space before the prefix test,
            // so "A100" matches "A100 Interior partition" but not a row starting "A1000"; Single
            // needs exactly one match.
            list.Items.Cast<ListViewItem>().Single(i => (string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)) + " ").StartsWith(key + " ")).Selected = true;
            f.DialogResult = DialogResult.OK;
        };

        /// <summary>Clicks a button of the main window, which is not shown.</summary>
        private static List<string> Press(MainForm form, string button, params Action<Form>[] answers) =>
            Dialogs.Answer(() => typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Dialogs.Find<Button>(form, button), new object[] { EventArgs.Empty }), answers);

        /// <summary>
        /// The grid's columns are, in order, the eight fields that Mapping joins; Cell picks them
        /// by column name.
        /// </summary>
        private static DataGridView Grid(MainForm form) => Field<DataGridView>(form, "ConditionMappingDataGridView");

        /// <summary>The mapping grid as "variable|value|unit|property|property value|property unit|factor|conversion unit" rows.</summary>
        private static string[] Mapping(MainForm form) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();

        /// <summary>
        /// Finds the row by its first cell, the variable name, and the cell by column name; a
        /// missing or repeated variable throws.
        /// </summary>
        private static DataGridViewCell Cell(MainForm form, string variable, string column) =>
            Grid(form).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == variable).Cells[column];

        private static AssignmentInfo Assign(TreeNode condition, string key, params string[] mappings)
        {
            var info = (ConditionInfo)condition.Tag;
            // "09 200" splits into two parts and becomes an item with phase 09 and code 200;
            // "A100" has one part and becomes an assembly.
            string[] code = key.Split(' ');
            AssignmentInfo assignment = code.Length == 2 ? info.AddItem(code[0], code[1], "") : info.AddAssembly(key, "");
            // variable, property, factor, quantity
            for (int i = 0; i < mappings.Length; i += 4)
                assignment.Mappings.Add(mappings[i], new MappingInfo(mappings[i])
                    { PropertyName = mappings[i + 1], ConversionFactor = mappings[i + 2], Quantity = mappings[i + 3] });
            return assignment;
        }

        /// <summary>Waits for the generation dialog to finish, records its text and closes it.</summary>
        private static Action<Form> Generated(List<string> log) => f =>
        {
            // The generation dialog is modal, so this answer returns at once and a timer polls it
            // every 50 ms from within the dialog's message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Until the status reads "Finished" the dialog is left open; the progress text is
                // only complete after that.
                if (!Dialogs.Find<Label>(f, "StatusLabel").Text.StartsWith("Finished"))
                    return;
                // Disposing here stops the polling, so the log gets one entry per dialog.
                timer.Dispose();
                log.Add(Dialogs.Find<RichTextBox>(f, "ProgressTextBox").Text);
                f.DialogResult = DialogResult.OK;
            };
            timer.Start();
        };

        /// <summary>
        /// Fills the new-estimate dialog and confirms it; the estimate is then written as name.pee
        /// in the folder, as the tests read it back.
        /// </summary>
        private static Action<Form> NewEstimate(string folder, string name) => f =>
        {
            Dialogs.Find<TextBox>(f, "FolderTextBox").Text = folder;
            Dialogs.Find<TextBox>(f, "NameTextBox").Text = name;
            Dialogs.Find<Button>(f, "OkButton").PerformClick();
        };

        /// <summary>An estimate's lines as "kind code description condition-guid project-guid name=value,...".</summary>
        private static string[] Lines(string path) =>
            XDocument.Load(path).Root.Elements().Select(e => string.Join(" ", e.Name, (string)e.Attribute("Id") ?? (string)e.Attribute("Phase") + "-" + (string)e.Attribute("Code") + " " + (string)e.Attribute("TakeoffQuantity"),
                (string)e.Attribute("Description"), (string)e.Attribute("ConditionGuid"), (string)e.Attribute("ProjectGuid"),
                string.Join(",", e.Elements("Value").Select(v => v.Attribute("Name").Value + "=" + v.Attribute("Value").Value)))).ToArray();

        /// <summary>Sets "append condition name" and "skip zero conditions" in the Settings dialog.</summary>
        private static void Settings(MainForm form, bool on) =>
            Dialogs.Answer(() => Click(form, "toolStripMenuItem1"), f =>
            {
                // Both boxes are set to the same value, so a test can only have both options on or
                // both off.
                Dialogs.Find<CheckBox>(f, "AppendCondNameCheckBox").Checked = on;
                Dialogs.Find<CheckBox>(f, "SkipZeroConditionsCheckBox").Checked = on;
                Dialogs.Find<Button>(f, "OkButton").PerformClick();
            });

        private void Sql(string database, params string[] statements)
        {
            // The same address and login as the open-database dialog uses, for changing the
            // takeoff data before a window reads it.
            var builder = new SqlConnectionStringBuilder { DataSource = "127.0.0.1," + m_server.Port,
                InitialCatalog = database, UserID = TakeoffServer.Login, Password = TakeoffServer.Password };
            using (var connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
                // The statements run in order on one connection, so a DELETE can clear a row
                // before an INSERT adds it again.
                foreach (string statement in statements)
                    new SqlCommand(statement, connection).ExecuteNonQuery();
            }
        }

        /// <summary>Shown, the window loads: the licence is refused and it closes, writing OSTI.xml and its settings.</summary>
        private string CloseAndReadOsti(MainForm form)
        {
            // Show runs Load; DoEvents lets the refused licence close and dispose the window
            // before the file is read.
            form.Show();
            Application.DoEvents();
            Assert.True(form.IsDisposed);
            // OSTI.xml lies under the estimating database folder, so each test's copy has its own.
            return File.ReadAllText(Path.Combine(m_estimatingDatabase, "pvData", "pes_dat", "AttachedFiles", "OSTI.xml"));
        }

        #endregion

        [Fact]
        public void OpenEstimatingDatabase_StoresOldLinksAndLoadsNewDatabase()
        {
            // A second database is prepared first so the folder browser can be answered with its
            // path.
            string second = NewEstimatingDatabase();
            using (MainForm form = NewMainForm())
            {
                // The assignment exists only in memory; switching databases must write it to the
                // old database's OSTI.xml.
                Assign(Wall(form), "03 100");
                // Mono's folder browser: its owner dialog takes the chosen path.
                Dialogs.Answer(() => Click(form, "FileOpenMenuItem"), f =>
                {
                    ((FolderBrowserDialog)Dialogs.Find<CommonDialog>(f, "owner")).SelectedPath = second;
                    f.DialogResult = DialogResult.OK;
                });
                Assert.EndsWith(second, Dialogs.Find<ToolStripStatusLabel>(form, "EstimatingDatabaseToolStripStatusLabel").Text);
                Assert.Equal(second, MainForm.GetEstimatingWrapper().GetDatabasePath());
                // The old database's OSTI.xml now holds the assignment of item 03 100, stored as
                // Phase="03".
                Assert.Contains("Phase=\"03\"", File.ReadAllText(Path.Combine(m_estimatingDatabase, "pvData", "pes_dat", "AttachedFiles", "OSTI.xml")));
                // The new database has no takeoff database connected, so the tree is empty.
                Assert.Empty(Field<TreeView>(form, "ConditionTreeView").Nodes);
            }
        }

        [Fact]
        public void AssignItemAndAssembly_ShowVariablesDefaultsAndYesNoRows()
        {
            using (MainForm form = NewMainForm())
            {
                TreeNode wall = Wall(form);
                Select(form, wall);
                // The yes/no row's property cell is emptied after the mapping is shown, which counts as an edit.
                var shown = Dialogs.Answer(() => Click(form, "AssignItemToolStripButton"), Pick("09 200"), Dialogs.Click(DialogResult.Yes));
                // Only the caption before the colon of each dialog is compared.
                Assert.Equal(new[] { "Select Item", "Save Changes?" }, shown.Select(s => s.Split(':')[0]));
                Assert.Equal("Item: 09 200 - Gypsum board", Dialogs.Find<TextBox>(form, "ItemOrAssemblyTextBox").Text);
                // Each row is variable, value, unit, then five mapping fields that are empty until
                // something is mapped.
                Assert.Equal(new[] { "Quantity|1.0||||||", "Wall length|0|LF|||||", "Wall height|8|FT|||||", "Both sides?|1||||||" }, Mapping(form));
                // A yes/no variable cannot take a condition property, so its property cell is
                // read-only.
                Assert.True(Cell(form, "Both sides?", "PropertyName").ReadOnly);
                Assert.Equal("Height of the wall", Cell(form, "Wall height", "VariableName").ToolTipText);

                Menu(wall, "Assign &Assembly", Pick("A100"), Dialogs.Click(DialogResult.Yes));
                Assert.Equal("1 - Interior Wall(09 200 - Gypsum board, A100 - Interior partition)",
                    wall.Text + "(" + string.Join(", ", wall.Nodes.Cast<TreeNode>().Select(n => n.Text)) + ")");
                // Choosing the assembly shows its own variables and defaults in place of the
                // item's.
                Assert.Equal(new[] { "Assembly quantity|1.0|LF|||||", "Quantity|1.0||||||", "Wall height|9|FT|||||", "Insulated?|0||||||" }, Mapping(form));
                // The stored mapping has one entry per grid row.
                Assert.Equal(4, ((AssignmentInfo)wall.Nodes[1].Tag).Mappings.Count);
            }
        }

        [Fact]
        public void MappingGrid_PropertyFactorAndYesNoValue_SaveCancelAndDrop()
        {
            using (MainForm form = NewMainForm())
            {
                TreeNode wall = Wall(form);
                AssignmentInfo board = Assign(wall, "09 200");
                Select(form, board.Node);
                // Mapping Wall length to the 245.5 LF length with factor 0.0833 makes its value
                // 245.5 × 0.0833 = 20.45015, shown as 20.45.
                Cell(form, "Wall length", "PropertyName").Value = "Quantity 1 - Length";
                Cell(form, "Wall length", "ConversionFactor").Value = "0.0833";
                // The cut at the last '|' drops the final column from the compared row.
                Assert.Equal("Wall length|20.45|LF|Quantity 1 - Length|245.5|LF|0.0833|", Mapping(form)[1].Substring(0, Mapping(form)[1].LastIndexOf('|') + 1));
                // A variable that takes its value from a property can no longer be typed into.
                Assert.True(Cell(form, "Wall length", "VariableValue").ReadOnly);
                Cell(form, "Both sides?", "VariableValue").Value = "no";
                // "no" typed into a yes/no value is stored as "0".
                Assert.Equal("0", Cell(form, "Both sides?", "VariableValue").Value);
                // The edits enable Save, which Cancel and Save both depend on.
                Assert.True(Dialogs.Find<Button>(form, "SaveMappingButton").Enabled);

                // Cancel asks; "Yes" shows the stored mapping again.
                var shown = Press(form, "CancelMappingChangesButton", Dialogs.Click(DialogResult.Yes));
                Assert.StartsWith("Cancel Item Mapping Changes", shown.Single());
                // After "Yes" the grid shows the stored mapping again, with no property or factor
                // on Wall length.
                Assert.Equal(new[] { "Quantity|1.0||||||", "Wall length|0|LF|||||", "Wall height|8|FT|||||", "Both sides?|1||||||" }, Mapping(form));

                // A condition property dropped on the property column maps it; a value cell is refused.
                var drop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);
                // Both drag handlers are protected, so they are called through reflection with
                // hand-made event data.
                var over = typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance);
                DataGridView grid = Grid(form);
                // Row 2 is Wall height; the point 3 pixels inside its property cell, turned into
                // screen coordinates, is where the drop lands.
                var target = grid.PointToScreen(System.Drawing.Rectangle.Round(grid.GetCellDisplayRectangle(grid.Columns["PropertyName"].Index, 2, false)).Location + new System.Drawing.Size(3, 3));
                foreach (string dragged in new[] { "245.5", "Quantity 2 - Surface area (both sides)" })
                {
                    var args = new DragEventArgs(new DataObject(dragged), 0, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.None);
                    over.Invoke(grid, new object[] { args });
                    // A plain value such as 245.5 is refused with no effect, while a "Quantity n -
                    // ..." property name is accepted as a copy.
                    Assert.Equal(dragged == "245.5" ? DragDropEffects.None : DragDropEffects.Copy, args.Effect);
                    drop.Invoke(grid, new object[] { args });
                }
                // Both were dropped, but only the accepted property name reached the cell.
                Assert.Equal("Quantity 2 - Surface area (both sides)", Cell(form, "Wall height", "PropertyName").Value);
                Cell(form, "Wall height", "ConversionFactor").Value = "2";
                Assert.Empty(Press(form, "SaveMappingButton"));
                MappingInfo height = board.Mappings["Wall height"];
                // Saving stores the dropped property and factor 2, with the factor not inverted
                // and no fixed quantity.
                Assert.Equal(new object[] { "Quantity 2 - Surface area (both sides)", "2", false, "" },
                    new object[] { height.PropertyName, height.ConversionFactor, height.InvertFactor, height.Quantity });
                // After a save there is nothing left to save, so the button is disabled again.
                Assert.False(Dialogs.Find<Button>(form, "SaveMappingButton").Enabled);

                // Leaving edited rows with "No" leaves the mapping of the assignment selected next as it is.
                AssignmentInfo slab = Assign(Node(form, "SAMPLETAKEOFF", "Office Building", "Area", "2 - Slab on Grade"), "A100", "Assembly quantity", "Quantity 2 - Volume", "", "");
                Select(form, Assign(wall, "A100").Node);
                Cell(form, "Quantity", "VariableValue").Value = "3";
                // Leaving edited rows asks to save; "No" drops the edit and the selection moves
                // on.
                Assert.StartsWith("Save Changes?", Dialogs.Answer(() => wall.TreeView.SelectedNode = slab.Node, Dialogs.Click(DialogResult.No)).Single());
                Assert.Equal("Quantity 2 - Volume", slab.Mappings["Assembly quantity"].PropertyName);
            }
        }

        [Fact]
        public void TakeoffToNewEstimate_WritesALinePerAssignmentFromQuantitiesAndFactors()
        {
            // The estimate is written to its own random folder.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (MainForm form = NewMainForm())
            {
                // Off means no condition name is added to descriptions and no condition is
                // skipped, so each of the four assignments gives a line.
                Settings(form, false);
                Assign(Wall(form), "09 200", "Wall length", "Quantity 1 - Length", "", "", "Wall height", "", "", "9");
                // Factor 0.5 on the 245.5 length gives an assembly quantity of 122.75, as the
                // expected lines show.
                Assign(Wall(form), "A100", "Assembly quantity", "Quantity 1 - Length", "0.5", "", "Insulated?", "", "", "1");
                // A slab volume near 14.815 gives 14.815 × 1.05 ≈ 15.556 here and 14.815 ÷ 0.5 =
                // 29.63 for the inverted factor below.
                Assign(Node(form, "SAMPLETAKEOFF", "Office Building", "Area", "2 - Slab on Grade"), "03 100", "Takeoff quantity", "Quantity 2 - Volume", "1.05", "");
                // An inverted factor, as a project file stores it, divides the quantity.
                Assign(Node(form, "SAMPLETAKEOFF", "Office Building", "Area", "2 - Slab on Grade"), "A100", "Assembly quantity", "Quantity 2 - Volume", "0.5", "")
                    .Mappings["Assembly quantity"].InvertFactor = true;
                // Selecting the project node takes off every condition below it.
                Select(form, Node(form, "SAMPLETAKEOFF", "Office Building"));
                var log = new List<string>();
                Assert.Equal(new[] { "Create Estimate", "Generating Estimate - Office.pee" }, Dialogs.Answer(() => Click(form, "CreateEstimateToolStripButton"), NewEstimate(folder, "Office"), Generated(log)));
                Assert.Contains("Creating estimate: " + folder, log.Single());
                string wall = " {A0000000-0000-0000-0000-000000000011} " + OfficeGuid + " ";
                // Both sides are sorted, so the order in which the lines are written does not
                // matter.
                Assert.Equal(new[]
                {
                    "Item 09-200 4419 Gypsum board" + wall + "Quantity=1,Wall length=245.5,Wall height=9,Both sides?=1",
                    "Assembly A100 Interior partition" + wall + "Assembly quantity=122.75,Quantity=1,Wall height=9,Insulated?=1",
                    "Item 03-100 15.556 Concrete slab {A0000000-0000-0000-0000-000000000012} " + OfficeGuid + " Takeoff quantity=15.556",
                    "Assembly A100 Interior partition {A0000000-0000-0000-0000-000000000012} " + OfficeGuid + " Assembly quantity=29.63,Quantity=1,Wall height=9,Insulated?=0",
                }.OrderBy(l => l), Lines(Path.Combine(folder, "Office.pee")).OrderBy(l => l));
            }
        }

        [Fact]
        public void TakeoffSettings_AppendConditionNameAndSkipZeroConditions()
        {
            // Both quantity totals of one condition are set to zero; with skipping on, the
            // Concrete slab line expected from the Roof Deck is left out.
            Sql("Scratch", "UPDATE BidConditions SET QuantityTotal1 = 0, QuantityTotal2 = 0 WHERE UID = 21");
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (MainForm form = NewMainForm("Scratch"))
            {
                // An assignment with no mappings, so only the skip setting decides whether its
                // line is written.
                Assign(Node(form, "SCRATCH", "Warehouse", "Area", "1 - Roof Deck"), "03 100");
                Assign(Node(form, "SCRATCH", "Warehouse", "Linear", "2 - Perimeter Footing"), "A200", "Quantity", "Quantity 1 - Length", "", "");
                // The same two assignments are taken off twice, into "Warehouse True.pee" and
                // "Warehouse False.pee".
                foreach (bool on in new[] { true, false })
                {
                    Settings(form, on);
                    Select(form, Node(form, "SCRATCH", "Warehouse"));
                    var log = new List<string>();
                    Dialogs.Answer(() => Click(form, "CreateEstimateToolStripButton"), NewEstimate(folder, "Warehouse " + on), Generated(log));
                    Assert.Equal(on, log.Single().Contains("All of this condition's quantities are zero."));
                    // With the options on, the condition name is added to the description and the
                    // zero condition is skipped; with them off, both lines appear under their
                    // plain descriptions.
                    Assert.Equal(on ? new[] { "Spread footing - Perimeter Footing" } : new[] { "Concrete slab", "Spread footing" },
                        XDocument.Load(Path.Combine(folder, "Warehouse " + on + ".pee")).Root.Elements().Select(e => e.Attribute("Description").Value).OrderBy(d => d));
                }
            }
        }

        [Fact]
        public void TakeoffToExistingEstimate_ReplacesThisProjectsLinesOnlyWhenConfirmed()
        {
            // An existing estimate holding one line from another project and one from the Office
            // Building project.
            string estimate = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pee");
            string before = "<Estimate><Item Phase='01' Code='1' Description='Other' ProjectGuid='{00000000-0000-0000-0000-000000000001}' />" +
                            "<Item Phase='03' Code='100' Description='Old' ProjectGuid='" + OfficeGuid + "' /></Estimate>";
            File.WriteAllText(estimate, before);
            // The desktop folder is created so that it exists when the open dialog starts.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Action<Form> open = f =>
            {
                // The file name box is the editable plain ComboBox; subclasses and drop-down lists
                // are passed over.
                f.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = estimate;
                ((Button)f.AcceptButton).PerformClick();
            };
            using (MainForm form = NewMainForm())
            {
                Settings(form, false);
                Assign(Node(form, "SAMPLETAKEOFF", "Office Building", "Count", "3 - Doors"), "08 100", "Takeoff quantity", "Quantity 1 - Count", "", "");
                Select(form, Node(form, "SAMPLETAKEOFF", "Office Building"));
                // The last dialog asks whether to delete the previous takeoff; "No" leaves the
                // file as it was.
                var shown = Dialogs.Answer(() => Click(form, "ExistingEstimateToolStripButton"), open, Dialogs.Click(DialogResult.No));
                Assert.StartsWith("Delete Previous Takeoff", shown.Last());
                // Quote style is normalised before comparing, since only the content is checked.
                Assert.Equal(before, File.ReadAllText(estimate).Replace('"', '\''));

                var log = new List<string>();
                // "Yes" removes this project's earlier lines before the new ones are written.
                Dialogs.Answer(() => Click(form, "ExistingEstimateToolStripButton"), open, Dialogs.Click(DialogResult.Yes), Generated(log));
                Assert.Contains("Previous takeoff from this project has been removed.", log.Single());
                // The other project's line is kept, the Office Building's "Old" line is gone, and
                // the door line carries its count of 12.
                Assert.Equal(new[] { "Item 01-1  Other  {00000000-0000-0000-0000-000000000001} ",
                                     "Item 08-100 12 Hollow metal door {A0000000-0000-0000-0000-000000000013} " + OfficeGuid + " Takeoff quantity=12" },
                    Lines(estimate));
            }
        }

        [Fact]
        public void ApplyAndRemoveAssignments_FromAnotherProject_AllOfAProject_OneAndDeleteKey()
        {
            // The DELETE lets the INSERT run again on a database an earlier run already changed.
            Sql("Scratch", "DELETE FROM BidConditions WHERE UID = 23",
                "INSERT INTO BidConditions (UID, BidUID, RefNo, CdnTypeUID, GUID, Name, Type, IsTemplate) VALUES (23, 2, 3, 1, '{A0000000-0000-0000-0000-000000000023}', 'Interior Wall', 1, 0)");
            using (MainForm form = NewMainForm("Scratch"))
            {
                // A fixed quantity of 10 on Wall height, which the copy must carry over.
                Assign(Wall(form, "SCRATCH"), "09 200", "Wall height", "", "", "10");
                Assign(Wall(form, "SCRATCH"), "A100");
                TreeNode warehouse = Node(form, "SCRATCH", "Warehouse");
                // The project list offers only Office Building; the second answer closes the
                // message that follows.
                var shown = Menu(warehouse, "&Apply assignments from another project", f =>
                {
                    var list = Dialogs.Find<ListBox>(f, "ProjectListBox");
                    Assert.Equal(new object[] { "Office Building" }, list.Items.Cast<object>());
                    list.SelectedIndex = 0;
                    f.DialogResult = DialogResult.OK;
                }, Dialogs.Click(DialogResult.OK));
                Assert.Contains("2 item or assemblies were assigned.", shown.Last());
                // The copies land on the Warehouse condition with the same name as the source.
                TreeNode copy = Node(form, "SCRATCH", "Warehouse", "Linear", "3 - Interior Wall");
                Assert.Equal("10", ((AssignmentInfo)copy.Nodes[0].Tag).Mappings["Wall height"].Quantity);

                // One assignment: its menu, then the Delete key; each asks first.
                Assert.StartsWith("Remove Item Assignment", Menu(copy.Nodes[0], "&Remove Item assignment", Dialogs.Click(DialogResult.No)).Single());
                // "No" leaves both copied assignments in place.
                Assert.Equal(2, copy.Nodes.Count);
                Menu(copy.Nodes[0], "&Remove Item assignment", Dialogs.Click(DialogResult.Yes));
                // The Delete key works on the selected node, so the remaining assignment is
                // selected first.
                Select(form, copy.Nodes[0]);
                // OnKeyDown is protected, so the key press is delivered through reflection.
                var keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                Dialogs.Answer(() => keyDown.Invoke(copy.TreeView, new object[] { new KeyEventArgs(Keys.Delete) }), Dialogs.Click(DialogResult.Yes));
                Assert.Equal(0, copy.Nodes.Count);

                // The three answers go to the three dialogs this command opens, in order.
                shown = Menu(Node(form, "SCRATCH", "Office Building"), "&Remove item and assembly assignments",
                    Dialogs.Click(DialogResult.No), Dialogs.Click(DialogResult.Yes), Dialogs.Click(DialogResult.OK));
                Assert.Contains("1 conditions were affected.", shown.Last());
                // The Office Building wall has lost both of its assignments.
                Assert.Equal(0, Wall(form, "SCRATCH").Nodes.Count);
            }
        }

        [Fact]
        public void Help_ShowsThePlaceholderPage()
        {
            // No takeoff database is needed to show help.
            using (MainForm form = NewMainForm(null))
            {
                Click(form, "helpContentsToolStripMenuItem");
                Form viewer = MainForm.m_helpViewerForm;
                Assert.True(viewer.Visible);
                Assert.Contains("This is a placeholder help page.", Dialogs.Find<TextBox>(viewer, "plainTextBox").Text);
                // The viewer is held in a static field, so it is closed here rather than left open
                // for later tests.
                MainForm.m_helpViewerForm.ReallyClose();
            }
        }

        [Fact]
        public void CloseAndStartAgain_WritesLayoutAndRestoresAssignmentsAndMappings()
        {
            using (MainForm form = NewMainForm())
            {
                Assign(Wall(form), "09 200", "Wall length", "Quantity 1 - Length", "0.5", "");
                // The column width is saved with the window's settings when it closes.
                Grid(form).Columns["ConversionFactor"].Width = 123;
                // Closing also writes the assignment with its Wall length mapping into OSTI.xml.
                Assert.Contains("VariableName=\"Wall length\"", CloseAndReadOsti(form));
            }
            // The layout is restored in Load after the licence check; here its saved entry is read.
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "Estimating", "Settings", "OBIAnalyticsIntegrator.xml");
            Assert.Contains("123", XDocument.Load(settings).Descendants("Key").Where(k => (string)k.Attribute("Name") == "grid_ConditionMappingDataGridView")
                .Elements().Where(k => (string)k.Attribute("Name") == "column_ConversionFactor").Select(k => k.Element("Key").Attribute("Value").Value));
            // Reopening the same database without a takeoff database still restores the assignment
            // from OSTI.xml.
            using (MainForm form = NewMainForm(null, true))
            {
                MappingInfo length = ((AssignmentInfo)Wall(form).Nodes[0].Tag).Mappings["Wall length"];
                // The mapping comes back with its property and factor 0.5.
                Assert.Equal("Quantity 1 - Length 0.5", length.PropertyName + " " + length.ConversionFactor);
            }
        }
    }
}
