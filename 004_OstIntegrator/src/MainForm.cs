/*
 * Loads OST databases, their projects and their conditions into a tree, lets the user attach
 * estimating items and assemblies to conditions, and maps each formula variable of an assignment
 * to a condition property with an optional conversion factor. A tree selection drives most of the
 * work. ConditionTreeView_AfterSelect selects the matching object in OST through the shared
 * OSTOpen COM object and fills the condition properties grid. It then fills the mapping grid,
 * whose property drop-down is built from that properties grid. Mapping-grid edits raise
 * CellValueChanged, which recalculates dependent cells and marks the mapping dirty;
 * m_bSettingMappingValues and a recursion counter stop programmatic refills from counting as user
 * edits. Dirty mappings are either written into the assignment's Mappings or rolled back. The
 * whole tree is kept as XML under a folder derived from the estimating database path: it is loaded
 * at start-up and when another estimating database is opened, and saved on close.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Ost3xLib;
using OstIntegrator.Forms;
using OstIntegrator.OstDatabaseAccess;
using Sage.Configuration;
using Sage.MINOVIO.OstManagedWrappers;

namespace OstIntegrator
{
    /*
     * Description: This program enables the user to assign costing information from an estimating database to
     * conditions in an OST database, and optionally create an estimate from the takeoff.
     */
    public class MainForm : Form
    {
        #region Member variables

        /// <summary>
        /// One wrapper serves the whole process and is shared with other forms through
        /// GetEstimatingWrapper. Besides the open estimating database, it keeps the current item or
        /// assembly selection: SelectItem, SelectAssembly and the selection dialogs set it, and the
        /// GetSelected... calls read it back.
        /// </summary>
        private static EstWrapper m_estWrapper = new EstWrapper();

        /// <summary>
        /// COM object through which every OST call in this form is made. It is created by
        /// ConnectToOst before any control is built, and it is static so that other classes can
        /// reach it through GetOstOpen or OstOpen.
        /// </summary>
        private static OSTOpen m_ostOpen = null;

        /// <summary>
        /// Maps each project status name to whether projects with that status are shown.
        /// RefreshDatabaseStatusList adds newly seen statuses as shown, the filter dialog replaces
        /// the whole object, and MainForm_FormClosing saves it.
        /// </summary>
        private NameFilter m_ProjectStatusFilter = new NameFilter("ProjectStatusFilter");

        // Indexes to the variables array elements
        private const int vaDimension = 6;
        /// <summary>
        /// Each variable takes vaDimension consecutive slots in the flat string array returned by
        /// GetFormulaVariables and GetSelectedAssemblyVariables, so field f of variable n is at n *
        /// 6 + f. For example, the unit of the third variable is at 2 * 6 + vaUnit = 13, and its
        /// help text is at 14.
        /// </summary>
        private const int vaName = 0;
        private const int vaUnit = 1;
        private const int vaHelp = 2;
        private const int vaDefault = 3;
        private const int vaMin = 4;
        private const int vaMax = 5;

        // Indexes to the variable value tag array elements
        private const int vatDefault = 0;
        /// <summary>
        /// Order of the three-string array stored in a variable row's VariableValue cell Tag:
        /// default, minimum, maximum. SetDefaultValue reads only the vatDefault slot.
        /// </summary>
        private const int vatMin = 1;
        private const int vatMax = 2;

        // Condition image indexes
        public const int imageDatabase = 0;
        /// <summary>
        /// These indexes must stay in step with the order in which images are keyed in imageList1
        /// in InitializeComponent: 0 database, 1 project, 2 condition, 3 item, 4 assembly, 5
        /// off-line database, 6 condition type, 7 selected, 8 master condition list.
        /// </summary>
        public const int imageProject = 1;
        public const int imageCondition = 2;
        public const int imageItem = 3;
        public const int imageAssembly = 4;
        public const int imageOffLineDatabase = 5;
        public const int imageConditionType = 6;
        public const int imageSelected = 7;
        public const int imageMasterConditionList = 8;

        /// <summary>
        /// Drawing unit descriptions, indexed by the display unit (0 = millimeters, 1 = inches).
        /// </summary>
        private static string[] drawingUnitDesc = { "mm", "inch" };

        /// <summary>
        /// Names of the special rows that the mapping grid adds ahead of the formula variables.
        /// They are also the keys of those rows in an assignment's Mappings. Because these rows
        /// carry no Tag array, SetDefaultValue gives them "1.0".
        /// </summary>
        public const string cnstAssemblyQuantity = "Assembly quantity";
        public const string cnstQuantity = "Quantity";
        public const string cnstTakeoffQuantity = "Takeoff quantity";

        /// <summary>
        /// Folder where OST help files are stored.
        /// </summary>
        private static string m_helpFolder = null;

        /// <summary>
        /// The specific help html file to use by default.
        /// </summary>
        private static string m_helpDefault = null;

        /// <summary>
        /// Created on the first DisplayHelp call and reused afterwards, so repeated help requests
        /// navigate the same window rather than opening new ones.
        /// </summary>
        public static HelpViewerForm m_helpViewerForm = null;

        /// <summary>
        /// Modeless dialog box used by this program.
        /// </summary>
        public static CreateEstimateForm m_createEstimateForm = null;

        /// <summary>
        /// Parent control for Help.ShowHelp. The constructor sets it to the condition tree once the
        /// controls exist.
        /// </summary>
        public static Control m_helpControlParent = null;

        /// <summary>
        /// OST quantity names, indexed by the OST quantity result value, used to describe
        /// the quantities shown for a condition.
        /// </summary>
        public static string[] ostQuantityNames = {"(no result)",             // 0 aqrNotApplicable
                                          "Length",                 // 1 aqrLength
                                          "Segment count",          // 2 aqrCount
                                          "Surface area (single side)", // 3 aqrGirthx1
                                          "Surface area (both sides)",  // 4 aqrGirthx2
                                          "Surface area (top or bottom)",   // 5 aqrArea1Face
                                          "Surface area (top and bottom)",  // 6 aqrArea2Faces
                                          "Surface area (single end)",  // 7 aqrArea1End
                                          "Surface area (both ends)",   // 8 aqrArea2Ends
                                          "Surface area (all side/duct)",   // 9 aqrAreaDuct
                                          "*Area",                     // 10 aqrArea
                                          "Area",                   // 11 aqrAreaGross
                                          "Area (minus Attachments)",   // 12 aqrAreaActual
                                          "Perimeter",              // 13 aqrPerimeter
                                          "Perimeter (without Backout Perimiters)", // 14 aqrPerimeterActual
                                          "Perimeter",              // 15 aqrPerimeterAttach
                                          "Grid length (visible)",  // 16 aqrTileGrid
                                          "Tile count (average)",   // 17 aqrTilesAvg
                                          "Tile count (visible)",   // 18 aqrTileCountGrid
                                          "Area counts",            // 19 aqrTileCount
                                          "Volume",                 // 20 aqrVolumeStd
                                          "Volume",                 // 21 aqrVolume
                                          "Volume (minus Attachments)", // 22 aqrVolumeActual
                                          "Count",                  // 23 aqrCountFaces
                                          "Total height",           // 24 aqrTotalHeight
                                          "Surface area (single width side)",   // 25 aqrGirthWidthx1
                                          "Surface area (both width sides)",    // 26 aqrGirthWidthx2
                                          "* Surface area (single depth side)", // 27 aqrGirthDepthx1
                                          "* Surface area (both depth sides)",  // 28 aqrGirthDepthx2
                                          "Surface area (all sides)",   // 29 aqrAreaSides
                                          "surface area (all sides + top and bottom)",  // 30 aqrAreaTotal
                                          "* Perimeter (for sides)",    // 31 aqrPerimDepth
                                          "* Perimeter (top and both sides)",   // 32 aqrPerimDepthTotal
                                          "Perimeter (plus Attachments Perimeter)", // 33 aqrPerimeterGross
                                          "Area (Ignore Backout Areas)",    // 34 aqrAreaGrossIgnoreBackouts
                                          "Volume (Ignore Backout Volume)"  // 35 aqrVolumeGrossIgnoreBackouts
                                         };

        // Unit of measure names, indexed by the OST unit of measure value (zero based).
        public static string[] ostUnitOfMeasureNames = { "EA", "IN", "LF", "LY", "IN2", "SF", "SY", "SQ", "CF", "CY",    // OST values
                                                   "",    // Not applicable in OST
                                                   "mm", "mm2", "m", "m2", "mm3", "m3"   // Metric values
                                                 };

        /// <summary>
        /// True only while InitializeControls runs. SelectOstObject and
        /// ConditionTreeView_AfterSelect check it to skip their message boxes, so a start-up with
        /// no database open in OST shows no errors.
        /// </summary>
        private bool m_initializingControls;
        /// <summary>
        /// Root of the in-memory model of databases, projects, conditions and assignments, whose
        /// nodes are the Tag objects of ConditionTreeView. It is loaded from and stored to the
        /// folder given by AttachedFilesPath.
        /// </summary>
        private DatabasesRoot m_databaseRoot;
        /// <summary>
        /// Dirty flag for the mapping grid, set and cleared only through ConditionMappingChanged.
        /// It enables the Save and Cancel buttons, makes SaveMappingChange prompt, and makes
        /// StoreMappingRow and ClearMappingRows target m_MappingAssignmentChanged.
        /// </summary>
        private bool m_bMappingChanged;
        /// <summary>
        /// The assignment whose grid was being edited, captured when the first edit happens. It is
        /// needed because AfterSelect runs SaveMappingChange after SelectedNode already points at
        /// the newly chosen node, so the selection no longer identifies which assignment the grid
        /// rows belong to.
        /// </summary>
        private AssignmentInfo m_MappingAssignmentChanged;
        /// <summary>
        /// True while ApplyMappingToRow writes cells. The CellValueChanged events those writes
        /// raise then reach ConditionMappingChanged without marking the mapping dirty, and
        /// ConditionMappingVariableValueChanged leaves the values unformatted.
        /// </summary>
        private bool m_bSettingMappingValues;
        /// <summary>
        /// Nesting depth of ConditionMappingDataGridView_CellValueChanged. A handler that writes
        /// another cell raises the event again at depth 2 or more, and
        /// ConditionMappingVariableValueChanged acts only at depth 1, so only direct user edits are
        /// reformatted.
        /// </summary>
        private int m_ConditionMappingDataGridView_CellValueChanged_Recursion;
        #endregion

        /// <summary>
        /// Gives other forms the same static wrapper this form uses, so they see the same open
        /// estimating database and selection.
        /// </summary>
        public static EstWrapper GetEstimatingWrapper()
        {
            return m_estWrapper;
        }

        /// <summary>
        /// GetOstOpen and the OstOpen property both return the same static field set by
        /// ConnectToOst.
        /// </summary>
        public static OSTOpen GetOstOpen()
        {
            return m_ostOpen;
        }

        public static OSTOpen OstOpen
        {
            get { return m_ostOpen; }
        }

        /// <summary>
        /// Display help text in the OST help viewer window.
        /// </summary>
        /// <param name="helpFile"></param>
        public static void DisplayHelp(string helpFile)
        {
            // The help folder and viewer are set up lazily on the first request; later calls skip
            // straight to resolving the file name.
            if (m_helpViewerForm == null)
            {
                // Get the folder that contains all of the help files.
                m_helpFolder = Paths.HelpFolder;
                Tools.AssertLog(m_helpFolder.Length > 0, "MainForm.InitializeControls:  No help folder");

                // Help folder needs to have the ending backslash
                if (m_helpFolder.Substring(m_helpFolder.Length - 1) != @"\")
                {
                    // Worked example: if Paths.HelpFolder is "C:\Help", a backslash is added here
                    // and the web help subfolder below, giving "C:\Help\OST WebHelp\" as the base
                    // for every page.
                    m_helpFolder += @"\";
                }

                // Add The OST WebHelp folder
                m_helpFolder += @"OST WebHelp\";     // The WebHelp folder contains all of the .htm files

                // Set the 'Default:' html help page
                m_helpDefault = "Default_CSH.htm";

                m_helpViewerForm = new HelpViewerForm();
                m_helpViewerForm.TopMost = true;
            }

            // "Last" is passed through unchanged to the viewer rather than being resolved against
            // the help folder. An empty name becomes the default page, and any other name is
            // treated as relative to the help folder, so "" resolves to the folder plus
            // "Default_CSH.htm".
            switch (helpFile)
            {
                case "Last":
                    break;
                default:
                    if (helpFile.Length == 0)
                    {
                        helpFile = m_helpDefault;
                    }
                    helpFile = m_helpFolder + @helpFile;
                    break;
            }

            // There is a bug in the Help.ShowHelpIndex and Help.ShowHelp functions that prevents
            // non-html files or .htm files from being displayed.
            const bool useLocalHelp = true;
            if (!useLocalHelp)
            {
                helpFile = "file:/" + @helpFile;
                Help.ShowHelp(m_helpControlParent, helpFile);
            }
            else
            {
                // The viewer is navigated to the resolved path and then made visible. TopMost, set
                // when the viewer was created, keeps it above the main window.
                m_helpViewerForm.Navigate(helpFile);
                m_helpViewerForm.Visible = true;
                m_helpViewerForm.Show();
            }
        }

        /// <summary>
        /// Connects to OST first, because InitializeControls calls SelectOstObject, which uses
        /// m_ostOpen. InitializeComponent must then build the controls before InitializeControls
        /// configures them.
        /// </summary>
        public MainForm()
        {
            try
            {
                ConnectToOst();
            }
            catch (Exception)
            {
                MessageBox.Show(@"Unable to connect to the On-Screen Takeoff applicaion.", @"On-Screen Takeoff No Available");
                Application.Exit();
            }

            InitializeComponent();
            InitializeControls();

            // Assigned only after InitializeComponent, since ConditionTreeView does not exist
            // before that.
            m_helpControlParent = ConditionTreeView;
        }

        /// <summary>
        /// Disposes the container that holds the components created in InitializeComponent, such as
        /// the tooltip and the image list, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the OST automation object late-bound from the ProgID "Ost3x.OSTOpen" through
        /// Microsoft.VisualBasic.Interaction.CreateObject. Any creation error is swallowed and
        /// shows up as a null m_ostOpen. The check below then explains the problem and calls
        /// Environment.Exit(0), which ends the whole process, not just this form.
        /// </summary>
        void ConnectToOst()
        {
            try
            {
                m_ostOpen = (OSTOpen)Microsoft.VisualBasic.Interaction.CreateObject("Ost3x.OSTOpen");
            }
            catch (Exception)
            {
            }

            if (m_ostOpen == null)
            {
                MessageBox.Show("The 'On-Screen Takeoff Integrator' application was unable to connect to 'On-Screen Takeoff'." +
                                System.Environment.NewLine +
                                System.Environment.NewLine +
                                "This can happen if you do not have On-Screen Takeoff, version 3.8 or higher installed on the local machine.",
                                "Unable to connect to On-Screen Takeoff");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Startup sequence. The order matters: the estimating database must be open before the
        /// tree XML loads, because AttachedFilesPath is derived from that database's path. The tree
        /// must also be loaded before project statuses can be collected and filtered.
        /// </summary>
        void InitializeControls()
        {
            m_initializingControls = true; // Prevent control event handling

            // The first click on the toolstrip doesn't really belong to any control,
            // So have this toolstrip not consume clicks without having had been clicked once
            // already
            toolStrip1.ClickThrough = true;

            // All four action buttons start disabled. UpdateAssignmentButtons enables them later,
            // based on the tree selection.
            AssignAssemblyToolStripButton.Enabled = false;
            AssignItemToolStripButton.Enabled = false;
            CreateEstimateToolStripButton.Enabled = false;
            ExistingEstimateToolStripButton.Enabled = false;

            // Reopens the previously used estimating database. If none opens, AttachedFilesPath
            // returns "" and XmlLoad is given an empty path.
            m_estWrapper.OpenLastDatabase();
            DisplayEstimatingDatabase();

            ConditionTreeView.HideSelection = false;

            // Display tooltips
            this.ConditionTreeView.ShowNodeToolTips = true;

            // Sorts the tree view
            this.ConditionTreeView.TreeViewNodeSorter = new InfoNodeSorter();
            // The root is given the tree control so it can add nodes for each database, project,
            // condition and assignment it loads.
            m_databaseRoot = new DatabasesRoot(this, ConditionTreeView);
            m_databaseRoot.XmlLoad(AttachedFilesPath());

            // Picks up whatever database is highlighted in OST. Its message boxes are suppressed
            // because m_initializingControls is still true.
            SelectOstObject("");

            // Retreive settings
            OstSettings settings = new OstSettings();
            // Collects every status currently known into the filter, adding each as shown. The
            // filter is then handed to GetNameFilterSetting and applied to the tree.
            RefreshDatabaseStatusList();
            settings.GetNameFilterSetting(ref m_ProjectStatusFilter);
            ApplyProjectStatusFilter();

            // Starts with a clean mapping state: Save and Cancel are disabled and no assignment is
            // recorded as edited.
            ConditionMappingChanged(false);

            m_initializingControls = false;
        }

        /// <summary>
        /// Select an estimating database.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FileOpenMenuItem_Click(object sender, EventArgs e)
        {
            // An empty result means no database was chosen, so nothing changes.
            string databaseFullPath = m_estWrapper.SelectDatabaseDialog();
            if (databaseFullPath.Length > 0)
            {
                CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();

                // Captured before OpenDatabase because AttachedFilesPath follows the currently
                // open estimating database. Read after the switch, it would point at the new
                // database's folder, and the old tree would be saved in the wrong place.
                string attachedFilesPath = AttachedFilesPath();  // save for loading new database

                // Only after a successful open: the old tree is saved under the old folder
                // (created first if needed), the model and tree nodes are cleared, and the tree
                // stored for the new estimating database is loaded.
                if (m_estWrapper.OpenDatabase(databaseFullPath))
                {
                    // Save the attached files database info
                    if (attachedFilesPath.Length > 0) Directory.CreateDirectory(attachedFilesPath);
                    m_databaseRoot.XmlStore(attachedFilesPath);

                    m_databaseRoot.Clear();
                    ConditionTreeView.Nodes.Clear();
                    m_databaseRoot.XmlLoad(AttachedFilesPath());    // Get the information about the new database

                    DisplayEstimatingDatabase();

                    // If the new estimating database has no OST databases attached, the database
                    // highlighted in OST is loaded instead. Messages are shown this time because
                    // start-up is over.
                    if (m_databaseRoot.Databases.Count == 0)
                    {
                        SelectOstObject("");
                    }
                }

                // Restores the cursor whether or not the open succeeded.
                Tools.RestoreCursor(waitCursorSetting);
            }
        }

        private void DisplayEstimatingDatabase()
        {
            if (m_estWrapper.IsDatabaseOpen())
            {
                var databasePath = m_estWrapper.GetDatabasePath();

                EstimatingDatabaseToolStripStatusLabel.Text = "Estimating database: " + Tools.LastPathSegment(databasePath);

                EstimatingDatabaseToolStripStatusLabel.ToolTipText = "Estimating database: " + databasePath;
                EstimatingDatabaseToolStripStatusLabel.AutoToolTip = true;

                return;
            }

            EstimatingDatabaseToolStripStatusLabel.Text = @"Estimating database: <none>";

            EstimatingDatabaseToolStripStatusLabel.ToolTipText = "";
            EstimatingDatabaseToolStripStatusLabel.AutoToolTip = false;
        }

        /// <summary>
        /// Select an object in OST that is passed in by the databaseFullPath, or else selected by the user using
        /// the currently highglighted database.
        /// </summary>
        /// <param name="databaseFullPath">Database path string</param>
        /// <returns>True if able to select an OST object</returns>
        private bool SelectOstObject(string databaseFullPath)
        {
            // Rebuilds one database branch of the tree from OST. The steps are: resolve the path,
            // select it in OST, register it, drop projects OST no longer has, add the project-less
            // template conditions, then add or update each project and its conditions and drop
            // deleted conditions. Wherever possible it selects the node matching what is
            // highlighted in OST. An empty path means user mode: the path and the highlighted
            // project and condition are read from OST.
            CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();

            ConditionTreeView.BeginUpdate();

            try
            {
                var bUserSelected = (databaseFullPath.Length == 0);

                ConditionTreeView.Select();

                if (bUserSelected)
                {
                    try
                    {
                        // OST throws here when it has no open database. The message is shown only
                        // after start-up, and databaseFullPath stays empty.
                        databaseFullPath = m_ostOpen.HighlightedDatabase.ToString();
                    }
                    catch (Exception ex)  // Return "" if no open OST databases
                    {
                        if (!m_initializingControls)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }

                // With no path, only the status label is refreshed. The method still returns true,
                // so an empty OST (for example at start-up) is not reported to callers as a
                // failure.
                if (databaseFullPath.Length <= 0)
                {
                    if (!m_initializingControls)
                    {
                        MessageBox.Show("Open a database in the OST application, highlight a project or condition, and then click the 'Select Highlighted Condition' tool bar button.\n(The icon with the yellow circle with an arrow pointing to it.)",
                                        @"Open a database in OST");
                    }
                    DisplayOstDatabase();
                    return true; // Tree was initialized properly
                }

                // Select the database in OST - exception thrown if there is a problem.
                try
                {
                    // Makes this database the current one in OST. Every OST call that follows
                    // depends on that, so a failure ends the rebuild and returns false.
                    m_ostOpen.SelectDatabase(databaseFullPath);
                }
                catch (Exception ex)
                {
                    Tools.DatabaseAccessErrorMessage(databaseFullPath, ex.Message);
                    ConditionTreeView.ResumeLayout();
                    return false;
                }

                // Add the database to the tree, if it does not already exist.
                DatabaseInfo databaseInfo = m_databaseRoot.AddDatabase(databaseFullPath);
                // A null or off-line database also returns false.
                // refreshProjectToolStripMenuItem_Click stores that result as the database's
                // OnLine state.
                if (databaseInfo == null)
                {
                    Tools.AssertLog(false, "MainForm.SelectOstObject: Failed to open selected database");
                    ConditionTreeView.ResumeLayout();
                    return false;
                }

                if (!databaseInfo.OnLine)
                {
                    Tools.LogError("MainForm.SelectOstObject: Failed to open selected database");
                    ConditionTreeView.ResumeLayout();
                    return false;
                }

                OstDatabaseAccessor databaseAccessor = new OstDatabaseAccessor();
                OstProjectAccessor projectAccessor = new OstProjectAccessor();

                Dictionary<int, int> projectUids = null;
                try
                {
                    // Only the keys of this dictionary are used, as the set of project UIDs that
                    // still exist in OST.
                    projectUids = projectAccessor.GetProjectUidDictionary(databaseFullPath);
                }
                catch (Exception ex)
                {
                    Tools.DatabaseAccessErrorMessage(databaseFullPath, ex.Message);

                    ConditionTreeView.ResumeLayout();
                    return false;
                }

                // Remove projects from the database that have been deleted in the OST application
                int i = 0;
                ProjectInfo project = null;
                // Walks from the end, so that if RemoveProject drops the entry from Projects, the
                // indexes still to be visited are unaffected. Only projects with Uid > 0 are
                // checked, so the project-less node (Uid 0) is never removed here.
                for (i = (databaseInfo.Projects.Count - 1); i >= 0; i--)
                {
                    project = databaseInfo.Projects.ElementAt(i).Value;
                    if (project.Uid > 0 && !projectUids.ContainsKey(project.Uid))
                    {
                        databaseInfo.RemoveProject(project);
                    }
                }

                // Cleared so the code below can tell whether anything was matched: later steps
                // only select a project node while SelectedNode is still null.
                ConditionTreeView.SelectedNode = null;  // Clear any users's selection

                // Check if anything is selected in OST
                int highlightedProjectUID = -1;
                int highlightedConditionUID = -1;
                // The highlighted project and condition are read only in user mode. When a path is
                // passed in, both stay at -1, so no project or condition is matched and the
                // database node is selected.
                if (bUserSelected)
                {
                    try
                    {
                        highlightedProjectUID = m_ostOpen.HighlightedProjectUID;
                    }
                    catch (COMException ex)
                    {
                        string exMessage = ex.Message;
                        // OST reports "No highlighted project." as a COMException. That case is
                        // expected, and the condition lookup below is still attempted.
                        Tools.AssertLog(exMessage == "No highlighted project.", "Unexpected OSTOpen COMException");
                        // There might be a condition - find it
                    }
                    catch (Exception ex)
                    {
                        Tools.AssertLog(false, "Unexpected OSTOpen Exception");
                        string message = ex.Message;
                    }
                    try
                    {
                        highlightedConditionUID = m_ostOpen.HighlightedConditionUID;
                    }
                    catch (Exception)
                    {
                        // Okay to ignore this
                    }
                }
                // With no highlighted project, the database node is selected. A condition matched
                // later overrides this.
                if (highlightedProjectUID < 0)
                {
                    ConditionTreeView.SelectedNode = databaseInfo.Node;
                }

                // Process the projects and conditions
                ProjectInfo noProject = databaseInfo.AddProject(0, "", "", "", "");

                // Add the conditions in the Templates table to the project-less node.
                OstConditionAccessor ostConditionAccessor = new OstConditionAccessor();
                Dictionary<int, ConditionTemplate> conditionTemplates;

                // Conditions from the templates table go under the project-less node with
                // reference number 0. DisplayConditionProperties relies on that 0 to read their
                // dimensions from the template rather than from OST's current selection.
                conditionTemplates = ostConditionAccessor.GetConditionTemplates(databaseInfo.Path, databaseInfo.MeasureBase);
                ConditionTemplate conditionTemplate;
                foreach (var kvp in conditionTemplates)
                {
                    conditionTemplate = kvp.Value;
                    noProject.AddCondition(conditionTemplate.uid, 0, conditionTemplate.name, conditionTemplate.guid, conditionTemplate.cdnTypeUID);
                }

                // Get the project statuses and folders for all of the projects in the database
                Dictionary<int, string> projectsStatus = projectAccessor.GetProjectStatuses(databaseFullPath);
                // Statuses and folders are keyed by project UID. A project missing from either
                // dictionary gets "" below.
                Dictionary<int, string> projectsFolder = projectAccessor.GetBidProjects(databaseFullPath);
                // If the database returned no statuses at all, the highlighted project still gets
                // an entry with an empty status.
                if (projectsStatus.Count == 0 && highlightedProjectUID >= 0)
                {
                    projectsStatus.Add(highlightedProjectUID, "");
                }

                // Get the conditions from the backend database and add any missing ones to the tree
                List<OstProjectAccessor.OstProjectData> projectData = null;
                try
                {
                    // A failure reading the project list aborts the whole rebuild. Projects
                    // already processed stay as they are.
                    projectData = projectAccessor.GetProjectDataList(databaseFullPath);
                }
                catch (Exception ex)
                {
                    Tools.DatabaseAccessErrorMessage(databaseFullPath, ex.Message);
                    ConditionTreeView.ResumeLayout();
                    return false;
                }


                foreach (OstProjectAccessor.OstProjectData pd in projectData)
                {
                    var projectStatus = "";
                    if (projectsStatus.Keys.Contains(pd.projectUID))
                    {
                        projectStatus = projectsStatus[pd.projectUID];
                    }
                    var projectFolder = "";
                    if (projectsFolder.Keys.Contains(pd.projectUID))
                    {
                        projectFolder = projectsFolder[pd.projectUID];
                    }
                    // Adds the project node, or returns the one already in the tree. Its status
                    // and folder come from the lookups above.
                    project = databaseInfo.AddProject(pd.projectUID, pd.projectName, pd.projectGUID, projectStatus, projectFolder);
                    // Add the selected project to the database node, if it does not already exist.

                    Tools.AssertLog(project != null, "MainForm.SelectOstObject: Failed to open selected project");

                    List<OstConditionData> conditionDataList = null;
                    try
                    {
                        // A failure reading one project's conditions aborts the rebuild for the
                        // remaining projects as well.
                        conditionDataList = ostConditionAccessor.GetConditionDataList(databaseFullPath, pd.projectUID);
                    }
                    catch (Exception ex)
                    {
                        Tools.DatabaseAccessErrorMessage(databaseFullPath, ex.Message);
                        ConditionTreeView.ResumeLayout();
                        return false;
                    }

                    // Collects the condition UIDs OST still has for this project, with a
                    // Dictionary used as a set. A condition UID repeated in the list would make
                    // Add throw out of this method; the finally block still ends the tree update.
                    Dictionary<int, int> conditionUidCache = new Dictionary<int, int>(); // value not used.  Use with .Add... .Contains functions instead of List, because its faster to lookup uids
                    foreach (OstConditionData cd in conditionDataList)
                    {
                        // Add to database condition uid dictionary so I can remove conditions deleted in OST later.
                        conditionUidCache.Add(cd.conditionUID, 0);

                        // Add condition node to the tree, if it doesn't already exist.
                        ConditionInfo conditionInfo = null;
                        // Adds the condition node, or returns the existing one, so stored
                        // assignments under it are kept.
                        conditionInfo = project.AddCondition(cd.conditionUID, cd.conditionRefNo, cd.conditionName, cd.conditionGUID, cd.conditionTypeUid);

                        // If the user is waiting for one of the conditions to show up, check if a match has been made.
                        if (conditionInfo.Uid == highlightedConditionUID && project.Uid == highlightedProjectUID)
                        {
                            // A condition is selected only when both its UID and its project's UID
                            // match what OST highlights, because condition UIDs are compared
                            // within one project.
                            ConditionTreeView.SelectedNode = conditionInfo.Node;
                        }

                        // Update the names of any items and assemblies in the conditions
                        foreach (KeyValuePair<string, AssignmentInfo> kvp in conditionInfo.Assignments)
                        {
                            var assignment = kvp.Value;

                            var newDescription = "";
                            if (assignment.IsItem())
                            {
                                newDescription = m_estWrapper.GetItemDescription(assignment.Phase, assignment.Item);
                            }
                            else  // is assembly
                            {
                                newDescription = m_estWrapper.GetAssemblyDescription(assignment.EstAssembly);
                            }
                            // Descriptions are refreshed from the estimating database. An empty
                            // lookup result (for example an item no longer found) keeps the stored
                            // description, and the node text changes only when the text actually
                            // differs.
                            if (newDescription.Length > 0 && newDescription != assignment.Description)
                            {
                                assignment.Description = newDescription;

                                Tools.AssertLog(assignment.Node != null, "MainForm.SelectOstObject: Node is not null");
                                if (assignment.Node != null)
                                {
                                    assignment.Node.Text = newDescription;
                                }
                            }
                        }
                    }

                    // Remove the conditions nodes that were deleted in OST
                    int j = 0;
                    int conditionUid = 0;
                    // Walks backwards for the same reason as the project loop: RemoveCondition may
                    // shrink Conditions while it is being iterated.
                    for (j = (project.Conditions.Count - 1); j >= 0; j--)
                    {
                        conditionUid = project.Conditions.ElementAt(j).Key;
                        if (!conditionUidCache.ContainsKey(conditionUid))
                        {
                            project.RemoveCondition(conditionUid);
                        }
                    }
                    // Make sure that at least one project is expanded (the one with the condition selected in OST)
                    if (ConditionTreeView.SelectedNode == null)
                    {
                        // If no condition was matched and this project is the highlighted one, the
                        // project node is selected and expanded. When no project is highlighted,
                        // the UID is -1 and never matches.
                        if (project.Uid == highlightedProjectUID)
                        {
                            ConditionTreeView.SelectedNode = project.Node;
                            project.Node.Expand();
                        }
                    }
                }
                // The database node is expanded only when it ended up as the selection, so its
                // projects are visible.
                if (ConditionTreeView.SelectedNode == databaseInfo.Node)
                {
                    databaseInfo.Node.Expand();
                }

                // Update the OST database select at the bottom of the application
                DisplayOstDatabase();
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the try, so the tree
                // always leaves update mode and the cursor is always restored.
                ConditionTreeView.EndUpdate();
                Tools.RestoreCursor(waitCursorSetting);
            }

            return true;    // True if able to open databse
        }

        private void DisplayOstDatabase()
        {
            // Determine which database is active, or set it to null
            DatabaseInfo databaseInfo = null;
            // Determine the database from the selected tree node
            if (ConditionTreeView.SelectedNode != null &&
                ConditionTreeView.SelectedNode.Tag != null &&
                ConditionTreeView.SelectedNode.Tag is InfoNode)
            {
                // FindType locates the DatabaseInfo for whatever level is selected: database,
                // project, condition or assignment.
                var info = ConditionTreeView.SelectedNode.Tag as InfoNode;
                if (info.FindType(typeof(DatabaseInfo)) != null)
                {
                    databaseInfo = info.FindType(typeof(DatabaseInfo)) as DatabaseInfo;
                }
            }

            // Display the name of the active database (and the full path in a tool tip)
            if (databaseInfo != null)
            {
                // With AutoToolTip off, the status strip shows ToolTipText (the full path) as the
                // tooltip instead of repeating the label text.
                OstDatabaseToolStripStatusLabel.Text = "OST Database: " + databaseInfo.Name;

                OstDatabaseToolStripStatusLabel.ToolTipText = databaseInfo.Path;
                OstDatabaseToolStripStatusLabel.AutoToolTip = false;
            }
            else
            {
                OstDatabaseToolStripStatusLabel.Text = @"OST Database: <none>";
                OstDatabaseToolStripStatusLabel.ToolTipText = "";
                OstDatabaseToolStripStatusLabel.AutoToolTip = false;
            }
        }

        void MainForm_Load(object sender, EventArgs e)
        {
            // Close the application if there is no valid takeoff license
            bool bPromptForEplanLicense = false;
            try
            {
                // The method's result decides whether the form stays open. An exception counts as
                // no license: a message is shown and the form is closed.
                bPromptForEplanLicense = m_estWrapper.ValidateEplanTakeoffLicense();
            }
            catch (Exception ex)
            {
                MessageBox.Show("The application was not able to find an active EPlan Takeoff license.", "No EPlan Takeoff License");
                Tools.AssertLog(false, "MainForm_Load - ValidateEplanTakeoffLicense failed: Exception=" + System.Environment.NewLine + ex.Message);
            }
            if (bPromptForEplanLicense == false)
            {
                Close();
            }

            OstSettings settings = new OstSettings();
            Form form = this;
            // The form is passed through a local variable because a ref argument cannot be "this".
            // The saved layout of the window, both splitters and both grids is then restored.
            settings.GetWindowSetting(ref form);
            settings.GetSplitContainerSetting(ref MainSplitContainer);
            settings.GetSplitContainerSetting(ref OstSplitContainer);
            settings.GetGridSetting(ref ConditionPropertiesDataGridView);
            settings.GetGridSetting(ref ConditionMappingDataGridView);
        }

        private void UpdateAssignmentButtons()
        {
            // Enabled UI based upon the condition or assignment selected.
            bool bAssignItem = false;
            bool bAssignAssembly = false;
            bool bCreateEstimate = false;
            bool bExistingEstimate = false;
            if (ConditionTreeView.SelectedNode != null)
            {
                var tag =  ConditionTreeView.SelectedNode.Tag as InfoNode;
                if (tag != null)
                {
                    var infoNode = tag;
                    if (infoNode.OnLine)
                    {
                        // Items and assemblies can be assigned from a condition or from one of its
                        // assignments. In the second case AddItem and AddAssemblyNode resolve the
                        // parent condition.
                        if (ConditionTreeView.SelectedNode.Tag is ConditionInfo || ConditionTreeView.SelectedNode.Tag is AssignmentInfo)
                        {
                            bAssignItem = true;
                            bAssignAssembly = true;
                        }
                        else if (ConditionTreeView.SelectedNode.Tag is ProjectInfo)
                        {
                            ProjectInfo projectInfo = ConditionTreeView.SelectedNode.Tag as ProjectInfo;
                            // The project-less node (Uid 0) never offers estimates. A real project
                            // offers them only if it has at least one assignment.
                            if (projectInfo.Uid != 0 && projectInfo.ContainsAssignments())
                            {
                                bCreateEstimate = true;
                                bExistingEstimate = true;
                            }
                        }
                    }
                }
            }
            AssignItemToolStripButton.Enabled = bAssignItem;
            AssignAssemblyToolStripButton.Enabled = bAssignAssembly;
            CreateEstimateToolStripButton.Enabled = bCreateEstimate;
            ExistingEstimateToolStripButton.Enabled = bExistingEstimate;
        }

        /// <summary>
        /// When the user selects a node in the tree view, display the associated properties in the
        /// appropriate data grid.  
        /// - If a condition is selected, show its properties.  
        /// - If an item or assembly assignment is selected, show first its condition properties in the 
        /// condition properties grid, and then its item or assembly properties in the mapping grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConditionTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clear the displayed condition properties so nothing weird gets displayed.
            ConditionNameTextBox.Text = "";
            // Both grids are cleared first so nothing from the previous selection stays visible if
            // the new one fails to load.
            ConditionPropertiesDataGridView.Rows.Clear();

            // Pending edits are handled before the mapping grid is cleared. StoreMappingRows reads
            // the grid rows, so clearing first would lose the edits.
            SaveMappingChange();

            ItemOrAssemblyTextBox.Text = "";
            ConditionMappingDataGridView.Rows.Clear();

            // With no selection, both grids stay empty and the buttons keep their previous state.
            if (ConditionTreeView.SelectedNode == null)
            {
                return;
            }

            // Local variables for selecting information required by the condition properties and mapping grids
            InfoNode info;

            info = (InfoNode)ConditionTreeView.SelectedNode.Tag;
            if (info == null)
            {
                Tools.AssertLog(false, "MainForm.ConditionTreeView_AfterSelect: Unexpected Condition" + System.Environment.NewLine + "A node in the Condition tree has an invalid tag");
                return;
            }

            // Buttons are updated before the database is selected in OST, so they reflect the new
            // node even if that selection fails.
            UpdateAssignmentButtons();

            DatabaseInfo databaseInfo;
            // Select the specified database in OST, if it is not already selected
            databaseInfo = info.FindType(typeof(DatabaseInfo)) as DatabaseInfo;
            if (databaseInfo == null)
            {
                Tools.AssertLog(false, "MainForm.ConditionTreeView_AfterSelect:  Database node not found.");
                return;
            }
            try
            {
                // Select the database in OST
                m_ostOpen.SelectDatabase(databaseInfo.Path);
            }
            catch (Exception)
            {
                // The warning is shown only when a database goes off-line. OnLine is then set to
                // false, so later selections in the same database fail silently and just update
                // the status label.
                if (databaseInfo.OnLine)
                {
                    MessageBox.Show(
                                    @"The database:  '" + databaseInfo.Path + @"'" + System.Environment.NewLine +
                                    @"could not be selected in the OST applicaton." + System.Environment.NewLine +
                                    System.Environment.NewLine + "To view this OST database, open the database in the OST application and then click the 'Select object highlighted in OST' icon in OST Integrator toolbar.",
                                    @"OST Database Is Not Open");
                    databaseInfo.OnLine = false;
                }
                DisplayOstDatabase();
                return;
            }

            // Display the name of the active tree node database (and the full path in a tool tip)
            DisplayOstDatabase();

            // A database node has no properties to show.
            if (info is DatabaseInfo)
            {
                return;
            }

            if (info is ProjectInfo)
            {
                try
                {
                    ProjectInfo projectInfo = (ProjectInfo)info;

                    // Display the project properties: name, value and unit
                    ConditionPropertiesDataGridView.Rows.Add("Name", projectInfo.Name, "");

                    // The project-less node shows only its name. Real projects also show their
                    // status and, if they have one, their folder.
                    if (projectInfo.Uid != 0)
                    {
                        string propValue = projectInfo.Status;
                        if (propValue.Length == 0)
                        {
                            // An empty status is shown as "(unassigned)" so the row is not blank.
                            propValue = " (unassigned)";
                        }
                        ConditionPropertiesDataGridView.Rows.Add("Status", propValue, "");

                        if (projectInfo.BidProject.Length > 0)
                        {
                            ConditionPropertiesDataGridView.Rows.Add("Folder", projectInfo.BidProject, "");
                        }
                    }
                }
                catch (Exception)
                {
                    if (!m_initializingControls)
                    {
                        MessageBox.Show("The project properties are unavailable.  Possible reasons are:" + System.Environment.NewLine +
                                        " - OST application session ended" + System.Environment.NewLine +
                                        " - The database was closed in the OST application" + System.Environment.NewLine +
                                        " - The project was deleted in the OST application",
                                       "Project Properties Unavailable");
                    }
                }
            }

            // Do condition and assignment selections in separate 'if' sections in case
            // condition data changes and an assignment is processed first.
            else if (info is ConditionInfo)
            {
                try
                {
                    ConditionInfo conditionInfo = (ConditionInfo)info;
                    // Reads from OST, so it fails if the OST session or database is gone. The
                    // catch turns that into a message, which is shown only after start-up.
                    DisplayConditionProperties(conditionInfo);
                }
                catch (Exception)
                {
                    if (!m_initializingControls)
                    {
                        MessageBox.Show(@"The condition properties are unavailable.  Possible reasons are:" + System.Environment.NewLine +
                                        " - OST application session ended" + System.Environment.NewLine +
                                        " - The database was closed in the OST application" + System.Environment.NewLine +
                                        " - The condition was deleted in the OST application",
                                        @"Condition Properties Unavailable");
                    }
                }
            }
            else if (info is AssignmentInfo)
            {
                // Local variables for selecting information required by the mapping grid
                try
                {
                    AssignmentInfo assignmentInfo = (AssignmentInfo)info;

                    // Get the parent condition and display its properties
                    ConditionInfo conditionInfo = (ConditionInfo)assignmentInfo.Parent.Node.Tag;
                    Tools.AssertLog(conditionInfo != null, "MainForm.ConditionTreeView_AfterSelect: ");

                    // The parent condition's properties are loaded first, because the
                    // Display...Properties methods below build the mapping grid's property
                    // drop-down from the condition properties grid.
                    DisplayConditionProperties(conditionInfo);

                    if (assignmentInfo.IsItem())
                    {
                        // SelectItem points the wrapper at the assigned item.
                        // DisplayItemProperties then reads that selection's formula and takeoff
                        // unit.
                        if (m_estWrapper.SelectItem(assignmentInfo.Phase, assignmentInfo.Item))
                        {
                            DisplayItemProperties();
                        }
                        else
                        {
                            MessageBox.Show(
                                @"Item not found:" + System.Environment.NewLine + assignmentInfo.Phase + @" - " + assignmentInfo.Item);
                        }
                    }
                    else if (assignmentInfo.IsAssembly())
                    {
                        // Same pattern for assemblies: the wrapper is pointed at the assembly
                        // first, and DisplayAssemblyProperties reads its variables.
                        if (m_estWrapper.SelectAssembly(
                                assignmentInfo.EstAssembly))
                        {
                            DisplayAssemblyProperties();
                        }
                    }
                    else
                    {
                        MessageBox.Show(@"Assembly not found:" + System.Environment.NewLine + assignmentInfo.EstAssembly);
                    }
                }
                catch (Exception ex)
                {
                    Tools.AssertLog(false, "MainForm.ConditionTreeView_AfterSelect:  Unexpected condition: " + System.Environment.NewLine + "Exception message=" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Select the ConditionInfo node in OST using the parent node type information.
        /// </summary>
        /// <param name="info"></param>
        private void SelectObjectInOST(InfoNode info)
        {
            // Selects database, then project, then condition. Each OST selection works within the
            // previous one, so the order cannot change. A condition under the project-less node
            // (Uid 0) gets only its database selected.
            if (info.FindType(typeof(DatabaseInfo)) != null)
            {
                DatabaseInfo databaseInfo = info.FindType(typeof(DatabaseInfo)) as DatabaseInfo;

                m_ostOpen.SelectDatabase(databaseInfo.Path);

                if (info.FindType(typeof(ProjectInfo)) != null)
                {
                    ProjectInfo projectInfo = info.FindType(typeof(ProjectInfo)) as ProjectInfo;
                    if (projectInfo.Uid > 0)
                    {
                        m_ostOpen.SelectProjectByUID(projectInfo.Uid);

                        if (info.FindType(typeof(ConditionInfo)) != null)
                        {
                            ConditionInfo conditionInfo = info.FindType(typeof(ConditionInfo)) as ConditionInfo;
                            m_ostOpen.SelectConditionByUID(conditionInfo.Uid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Display the dimensions and quantities of a condition in the condition properties grid.
        /// </summary>
        /// <param name="condition"></param>
        private void DisplayConditionProperties(ConditionInfo condition)
        {
            // OST is pointed at this condition first, because the get_Condition... calls below
            // read OST's current condition.
            SelectObjectInOST(condition);

            int measureBase = condition.GetMeasureBase();
            // Display unit: 0 = millimeters, 1 = inches
            const int vattringMillimeters = 0;
            const int vattringInches = 1;
            // Worked example: a measure base of 1 gives index 0, so lengths are requested in
            // millimetres and labelled "mm". Any other measure base gives index 1 and "inch".
            int dispUnitAttrIdx = (measureBase == 1) ? vattringMillimeters : vattringInches;

            ProjectInfo projectInfo = condition.FindType(typeof(ProjectInfo)) as ProjectInfo;

            // Shown as "<project name>;  <sort key>". For a template condition the project name is
            // empty.
            ConditionNameTextBox.Text = projectInfo.Name + ";  " + condition.SortKey;

            // Right justification by default
            ConditionPropertiesDataGridView.Columns[propValue.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // depth, height thickness, width
            double depth = 0;
            double height = 0;
            double thickness = 0;
            double width = 0;
            string[] quantityName = { "", "", "" };
            double[] quantity = { 0, 0, 0 };
            string[] UnitOfMeasure = { "", "", "" };

            // Determine if the condition is in a project, and therefore may have modified dimensions.
            if (condition.RefNum == 0)
            {
                // Reference number 0 marks a template condition. Its values come from the
                // templates table, not from OST's selection. If the database is off-line or the
                // template is not found, all dimensions stay 0.
                if (condition.FindType(typeof(DatabaseInfo)) != null)
                {
                    DatabaseInfo databaseInfo = condition.FindType(typeof(DatabaseInfo)) as DatabaseInfo;
                    // Get the resource from the database
                    ConditionTemplate conditionTemplate = new ConditionTemplate();
                    conditionTemplate.uid = condition.Uid;
                    if (databaseInfo.OnLine)
                    {
                        OstConditionAccessor ostConditionAccessor = new OstConditionAccessor();
                        // The template is filled in by reference. A false return leaves the zeros
                        // set above.
                        if (ostConditionAccessor.GetConditionTemplate(databaseInfo.Path, ref conditionTemplate))
                        {
                            depth = conditionTemplate.depth;
                            height = conditionTemplate.height;
                            thickness = conditionTemplate.thickness;
                            width = conditionTemplate.width;
                            for (int qIdx = 0; qIdx < 3; qIdx++)
                            {
                                // BuildQuantityName always returns at least "Quantity N", so a
                                // template condition always shows all three quantity rows, with
                                // quantity 0 and the template's unit.
                                quantityName[qIdx] = BuildQuantityName(qIdx, conditionTemplate.quantity[qIdx]);
                                int tplIdxOst = conditionTemplate.uom[qIdx];
                                UnitOfMeasure[qIdx] = GetUomName(tplIdxOst);
                            }
                        }
                    }
                }
            }
            else
            {
                // Get the values from the selected OST condition
                depth = m_ostOpen.get_ConditionDepth(dispUnitAttrIdx);
                // Dimensions come from the condition selected in OST, converted by OST into the
                // display unit chosen by dispUnitAttrIdx.
                height = m_ostOpen.get_ConditionHeight(dispUnitAttrIdx);
                thickness = m_ostOpen.get_ConditionThickness(dispUnitAttrIdx);
                width = m_ostOpen.get_ConditionWidth(dispUnitAttrIdx);

                // Determine if there is a description
                string conditionXml = m_ostOpen.ConditionXML;
                XmlNode bidCondition = null;
                // The condition's XML from OST is searched for the BidCondition element. If it is
                // missing, no quantity name is set, so no quantity rows are shown.
                Tools.GetNode(conditionXml, @"/XML_ROOT/BidCondition", true, out bidCondition);

                for (int qIdx = 0; qIdx < 3; qIdx++)
                {
                    quantityName[qIdx] = "";
                    if (bidCondition != null)
                    {
                        // The attribute names are "Quantity1" to "Quantity3". Each value is a
                        // quantity-type code into ostQuantityNames: for example "1" on the first
                        // attribute gives "Quantity 1 - Length". A code of 0 skips that slot
                        // entirely, including the OST quantity read.
                        var bidNode = bidCondition.Attributes.GetNamedItem(cnstQuantity + (qIdx + 1));
                        if (bidNode != null)
                        {
                            string qType = "";
                            qType = bidNode.Value;
                            // A non-numeric code throws here. The exception reaches the catch in
                            // ConditionTreeView_AfterSelect.
                            var qTypeIdx = Convert.ToInt32(qType);
                            if (qTypeIdx == 0)
                            {
                                continue;
                            }
                            quantityName[qIdx] = BuildQuantityName(qIdx, qTypeIdx);
                        }
                    }
                    quantity[qIdx] = m_ostOpen.get_ConditionQuantity(qIdx + 1);
                    // Rounded to two decimals for display, for example 12.3456 becomes 12.35.
                    // These rounded text values are what a mapping later copies into its formula
                    // variable.
                    quantity[qIdx] = Math.Round(quantity[qIdx], 2);
                    UnitOfMeasure[qIdx] = m_ostOpen.get_ConditionUOM(qIdx + 1);
                }
            }
            // others
            ConditionPropertiesDataGridView.Rows.Add("Depth", depth.ToString(), drawingUnitDesc[dispUnitAttrIdx]);
            // Dimension labels use the same index as the OST reads, so the unit shown matches the
            // unit requested.
            ConditionPropertiesDataGridView.Rows.Add("Height", height.ToString(), drawingUnitDesc[dispUnitAttrIdx]);
            ConditionPropertiesDataGridView.Rows.Add("Thickness", thickness.ToString(), drawingUnitDesc[dispUnitAttrIdx]);
            ConditionPropertiesDataGridView.Rows.Add("Width", width.ToString(), drawingUnitDesc[dispUnitAttrIdx]);

            for (int qIdx = 0; qIdx < 3; qIdx++)
            {
                // Only named quantities become rows. The property names in this grid are exactly
                // what the mapping grid will offer as condition properties.
                if (quantityName[qIdx].Length > 0)
                {
                    ConditionPropertiesDataGridView.Rows.Add(quantityName[qIdx], quantity[qIdx].ToString(), UnitOfMeasure[qIdx]);
                }
            }
        }

        /// <summary>
        /// Builds the one-based label and appends the description only for a code inside
        /// ostQuantityNames other than 0. For example, (0, 1) gives "Quantity 1 - Length", and (2,
        /// 0) or (2, 40) both give "Quantity 3".
        /// </summary>
        string BuildQuantityName(int qtyIdx, int qtyDescIdx)
        {
            var qname = @"Quantity " + (qtyIdx + 1);

            if (qtyDescIdx > 0 && qtyDescIdx < ostQuantityNames.Length)
            {
                qname += @" - " + ostQuantityNames[qtyDescIdx];
            }
            return qname;
        }

        /// <summary>
        /// Returns the name of an OST unit of measure index, or an empty string.
        /// </summary>
        /// <param name="uomIdx"></param>
        /// <returns></returns>
        string GetUomName(int uomIdx)
        {
            string uomDescription = "";

            // Out-of-range indexes give "". Index 10 is also "" by design of the table; index 5
            // gives "SF", 11 gives "mm", and 17 or more gives "".
            if (uomIdx >= 0 && uomIdx < ostUnitOfMeasureNames.Length)
            {
                uomDescription = ostUnitOfMeasureNames[uomIdx];
            }
            return uomDescription;
        }

        /// <summary>
        /// Add the currently selected Item to the currently selected condition.
        /// </summary>
        private AssignmentInfo AddItem()
        {
            // Uses the item chosen in the last selection dialog, which the wrapper still holds.
            // When an assignment node is selected, the item goes to that assignment's parent
            // condition.
            TreeNode conditionNode = ConditionTreeView.SelectedNode;
            if (conditionNode != null)
            {
                ConditionInfo condition = null;
                if (conditionNode.Tag is ConditionInfo)
                {
                    condition = (ConditionInfo)conditionNode.Tag;
                }
                else if (conditionNode.Tag is AssignmentInfo)
                {
                    var selectedAssignment = (AssignmentInfo)conditionNode.Tag;
                    condition = (ConditionInfo)selectedAssignment.Parent;
                }
                if (condition == null)
                {
                    Tools.AssertLog(false, "MainForm.AddItemNode:  Wrong node type selected for adding items");
                    return null;
                }

                // Phase code, item code and description are all read from the wrapper's current
                // item selection.
                AssignmentInfo assignmentInfo = condition.AddItem(
                    m_estWrapper.GetSelectedItemPhaseCode(),
                    m_estWrapper.GetSelectedItemItemCode(),
                    m_estWrapper.GetSelectedItemDescription());

                return assignmentInfo;
            }
            return null;
        }
        /// <summary>
        /// Same condition lookup as AddItem, but the new assignment uses the wrapper's selected
        /// assembly ID and description.
        /// </summary>
        private AssignmentInfo AddAssemblyNode()
        {
            TreeNode conditionNode = ConditionTreeView.SelectedNode;
            if (conditionNode != null)
            {
                ConditionInfo condition = null;
                if (conditionNode.Tag is ConditionInfo)
                {
                    condition = (ConditionInfo)conditionNode.Tag;
                }
                else if (conditionNode.Tag is AssignmentInfo)
                {
                    var selectedAssignment = (AssignmentInfo)conditionNode.Tag;
                    condition = (ConditionInfo)selectedAssignment.Parent;
                }

                AssignmentInfo assignmentInfo = condition.AddAssembly(
                    m_estWrapper.GetSelectedAssemblyId(),
                    m_estWrapper.GetSelectedAssemblyDescription());

                return assignmentInfo;
            }
            return null;
        }

        /// <summary>
        /// Fills the mapping grid for the selected item. An item without a formula gets a single
        /// takeoff quantity row. Otherwise there is a Quantity multiplier row plus one row per
        /// formula variable, each filled from the assignment's stored mapping.
        /// </summary>
        private void DisplayItemProperties()
        {
            // Handles pending edits before the rows are replaced, in case this is called directly
            // rather than from ConditionTreeView_AfterSelect.
            SaveMappingChange();

            string mappings = "";
            if (!m_estWrapper.IsItemSelected())
            {
                Tools.AssertLog(false, "MainForm.DisplayItemProperties:  An item is not selected in the wrapper class");
                return;
            }
            // Callers select the assignment node first, so the tag is expected to be an item
            // assignment.
            AssignmentInfo assignmentInfo = (AssignmentInfo)ConditionTreeView.SelectedNode.Tag;
            if (!assignmentInfo.IsItem())
            {
                Tools.AssertLog(false, "MainForm.DisplayItemProperties:   - An item is not selected in the tree view");
                return;
            }

            ItemOrAssemblyTextBox.Text = "Item: " + assignmentInfo.Phase.Trim() + " " + assignmentInfo.Item.Trim() + " - " + assignmentInfo.Description;

            // The drop-down items are rebuilt before any row is filled, because ApplyMappingToRow
            // checks stored property names against them.
            PrepareConditionMappingGrid();
            mappings = m_estWrapper.GetSelectedItemFormula();

            ConditionMappingDataGridView.Rows.Clear();
            var rowIdx = 0;
            DataGridViewRow mappingRow = null;
            // An item without a formula needs only its takeoff quantity, in the item's takeoff
            // unit. No Quantity multiplier row is added in that case.
            if (mappings.Length == 0)
            {
                var takeoffDesc = m_estWrapper.GetSelectedItemTakeoffUnitDescription();
                rowIdx = ConditionMappingDataGridView.Rows.Add(cnstTakeoffQuantity, "", takeoffDesc, "", "", "", "", "");
                ConditionMappingDataGridView.Rows[rowIdx].Cells[VariableName.Index].ToolTipText = @"Takeoff quantity for the item.";
                mappingRow = ConditionMappingDataGridView.Rows[rowIdx];
                ApplyMappingToRow(assignmentInfo, cnstTakeoffQuantity, mappingRow);
                return;
            }

            // Add the special variable 'Quantity'
            rowIdx = ConditionMappingDataGridView.Rows.Add(cnstQuantity, "", "", "", "", "", "", "");
            ConditionMappingDataGridView.Rows[rowIdx].Cells[VariableName.Index].ToolTipText = @"The calculation result is multiplied by Quantity.";
            mappingRow = ConditionMappingDataGridView.Rows[rowIdx];
            ApplyMappingToRow(assignmentInfo, cnstQuantity, mappingRow);

            // Get each element of the resource item variables array, construct a name for
            // it to place in the variable value names table, and initialize fields for the
            // variable in case there is nothing in the condition that sets its value.
            // Item or assembly condition variable mapping
            string[] variables = m_estWrapper.GetFormulaVariables(mappings);
            // Integer division drops any incomplete trailing group. For example, 12 strings give 2
            // variables, and 13 strings also give 2.
            int varCount = variables.GetLength(0) / vaDimension;
            for (int varIndex = 0; varIndex < varCount; varIndex++)
            {
                string variableName = variables[varIndex * vaDimension + vaName];
                string unit = variables[varIndex * vaDimension + vaUnit];
                string defaultValue = variables[varIndex * vaDimension + vaDefault];
                string minValue = variables[varIndex * vaDimension + vaMin];
                string maxValue = variables[varIndex * vaDimension + vaMax];
                string helpText = variables[varIndex * vaDimension + vaHelp];

                // Add variable rows to the grid
                rowIdx = ConditionMappingDataGridView.Rows.Add(variableName, "", unit, "", "", "", "", "");
                mappingRow = ConditionMappingDataGridView.Rows[rowIdx];
                mappingRow.Cells[VariableName.Index].ToolTipText = helpText;   // Variable description
                // The default, minimum and maximum are attached before ApplyMappingToRow, so that
                // SetDefaultValue can find the default in the cell Tag.
                mappingRow.Cells[VariableValue.Index].Tag = new String[] { defaultValue, minValue, maxValue };

                ApplyMappingToRow(assignmentInfo, variables[varIndex * vaDimension + vaName], mappingRow);
                // If the variable name ends with '?', then format it as a yes/no variable
                if (variableName.Length > 0 && (variableName.Substring((variableName.Length - 1), 1) == "?"))
                {
                    mappingRow.Cells[PropertyName.Index].Value = ""; // Never show a value
                    mappingRow.Cells[PropertyName.Index].ReadOnly = true;    // Cannot be edited
                }
            }
        }

        /// <summary>
        /// Display the stored mapping of a variable in a mapping grid row.
        /// </summary>
        /// <param name="asgnItemInfo"></param>
        /// <param name="variableName"></param>
        /// <param name="row"></param>
        public void ApplyMappingToRow(AssignmentInfo asgnItemInfo, string variableName, DataGridViewRow row)
        {
            // The previous flag value is saved and restored rather than reset to false, so a
            // caller that already set the flag keeps it.
            var bSettingMappingValues = m_bSettingMappingValues;
            m_bSettingMappingValues = true;

            // Every mapping cell is reset first, so a row that is reapplied (as in
            // ClearMappingRows) keeps nothing from earlier edits.
            row.Cells[PropertyName.Index].Value = "";
            row.Cells[ConversionFactor.Index].Value = "";
            row.Cells[ConversionUnit.Index].Value = "";
            // The ConversionUnit Tag holds the invert flag. StoreMappingRow and
            // ConditionMappingPropertyNameChanged read it.
            row.Cells[ConversionUnit.Index].Tag = false; // Whether conversion direction is inverted

            // Clear the existing value, and re-assign the default value (if any)
            row.Cells[VariableValue.Index].Value = "";   // Must do this first
            // The default is placed after the value is blanked. If the row has no default, it
            // stays "".
            SetDefaultValue(variableName, row.Cells[VariableValue.Index]);

            // Un-edited, default means italics and colored value.
            row.Cells[VariableValue.Index].Style.Font = new Font(ConditionMappingDataGridView.Font, FontStyle.Italic);
            // Italic blue marks a value that is a default or derived from a property.
            // StoreMappingRow does not save such values as quantities.
            row.Cells[VariableValue.Index].Style.ForeColor = Color.Blue;
            row.Cells[VariableValue.Index].ReadOnly = false;

            // Apply the mapping to the value cell, and grey it out.
            if (asgnItemInfo.Mappings.ContainsKey(variableName))
            {
                // The key is the variable name, which is also the text of this row's VariableName
                // cell.
                var mappingInfo = asgnItemInfo.Mappings[variableName];

                Tools.AssertLog(row.Cells[VariableName.Index].Value.ToString() == variableName, "MainForm.ApplyMappingToRow:  VariableNames to not match.");

                // A stored property name is accepted only if it is one of the drop-down items,
                // which come from the current condition's properties. Otherwise the name is
                // cleared on the stored MappingInfo itself; for example, a mapping to "Quantity 2
                // - Area" is dropped after that quantity's type changes.
                if (IsConditionMappingGridPropertyValue(mappingInfo.PropertyName))
                {
                    // Setting the property name raises CellValueChanged. The handler fills
                    // PropertyValue and PropertyUnit and copies the value into VariableValue, but
                    // it also blanks ConversionFactor, which is why the factor is written only
                    // afterwards.
                    row.Cells[PropertyName.Index].Value = mappingInfo.PropertyName;

                    if (mappingInfo.PropertyName.Length > 0)
                    {
                        // A variable fed by a condition property cannot also be typed in.
                        row.Cells[VariableValue.Index].ReadOnly = true;
                    }
                }
                else
                {
                    MessageBox.Show(
                        @"Invalid property specified for this condition:" + System.Environment.NewLine +
                        @"Variable name='" + variableName + System.Environment.NewLine +
                        @"Property name='" + mappingInfo.PropertyName + System.Environment.NewLine + System.Environment.NewLine +
                        @"This can happen when a condition's Quantity selections have been changed from those specified in the Condition Style Library." + System.Environment.NewLine +
                        @"The property mapping for this quantity will be cleared.",
                        @"Invalid Property");
                    mappingInfo.PropertyName = "";
                }

                // Writing the factor raises CellValueChanged again.
                // ConditionMappingConversionFactorChanged then recomputes VariableValue from the
                // property value, but only when a property is set.
                row.Cells[ConversionFactor.Index].Value = mappingInfo.ConversionFactor;

                // A stored user quantity overrides both the default and the property value. Bold
                // black is the marker StoreMappingRow checks to save it again.
                if (mappingInfo.Quantity.Length > 0)
                {
                    // A user-entered quantity replaces the default.
                    row.Cells[VariableValue.Index].Value = mappingInfo.Quantity;
                    // Normal, operator-entered values are bold and black.
                    row.Cells[VariableValue.Index].Style.Font = new Font(ConditionMappingDataGridView.Font, FontStyle.Bold);
                    row.Cells[VariableValue.Index].Style.ForeColor = Color.Black;
                }
                else if (mappingInfo.PropertyName.Length == 0)
                {
                    // If there is no property name, and no quantity entered by the user,
                    // the default must apply.
                    SetDefaultValue(variableName, row.Cells[VariableValue.Index]);
                }

                // Add in the conversion unit, inverted if necessary
                var propertyUnit = row.Cells[PropertyUnit.Index].Value.ToString();
                var variableUnit = row.Cells[VariableUnit.Index].Value.ToString();

                if (mappingInfo.PropertyName.Length > 0)
                {
                    // The conversion unit is shown only for mapped rows. The invert flag is copied
                    // into the Tag so the next store keeps it.
                    row.Cells[ConversionUnit.Index].Value = Tools.BuildConversionUnit(propertyUnit, variableUnit, mappingInfo.InvertFactor);
                    row.Cells[ConversionUnit.Index].Tag = mappingInfo.InvertFactor;
                }
            }

            // Restores the caller's flag value.
            m_bSettingMappingValues = bSettingMappingValues;
        }

        /// <summary>
        /// Put the default value of a variable into a cell.
        /// </summary>
        /// <param name="variableName"></param>
        /// <param name="cell"></param>
        private void SetDefaultValue(string variableName, DataGridViewCell cell)
        {
            // Variable rows get their default from the Tag array. The three special rows get
            // "1.0". Any other cell keeps whatever value it already holds.
            if (cell.Tag is string[])
            {
                string[] varValues = cell.Tag as string[];
                Tools.AssertLog(varValues.Length > 0, "MainForm.SetDefaultValue:  Invalid string array in variable value cell tag");
                cell.Value = varValues[vatDefault];
            }
            else if (variableName == cnstQuantity || variableName == cnstTakeoffQuantity ||
                     variableName == cnstAssemblyQuantity)
            {
                cell.Value = "1.0";
            }
        }

        /// <summary>
        /// Rebuilds the property drop-down from the names in the condition properties grid. The
        /// leading "" item lets an unmapped cell hold "" as a valid choice, because a
        /// DataGridViewComboBoxCell must hold a value that is in its Items.
        /// </summary>
        private void PrepareConditionMappingGrid()
        {
            var propertyNameColumn = (DataGridViewComboBoxColumn)ConditionMappingDataGridView.Columns[PropertyName.Index];
            propertyNameColumn.Items.Clear();
            // Add an empty element for combo box cells than have not property names assigned.
            propertyNameColumn.Items.Add("");

            foreach (DataGridViewRow row in ConditionPropertiesDataGridView.Rows)
            {
                if (row != null)
                {
                    object obj = row.Cells[propName.Index].Value;
                    if (obj != null)
                    {
                        string propertyName = obj.ToString();
                        if (propertyName.Length > 0)
                        {
                            propertyNameColumn.Items.Add(propertyName);
                        }
                    }
                }
            }

            // Right justification by default
            ConditionMappingDataGridView.Columns[PropertyValue.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ConditionMappingDataGridView.Columns[ConversionFactor.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ConditionMappingDataGridView.Columns[VariableValue.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Italic font for editable default values
            ConditionMappingDataGridView.Columns[VariableValue.Index].DefaultCellStyle.Font = new Font(ConditionMappingDataGridView.Font, FontStyle.Italic);
            // New cells in the value column start in italic blue, the style that marks a default
            // value.
            ConditionMappingDataGridView.Columns[VariableValue.Index].DefaultCellStyle.ForeColor = Color.Blue;
        }

        /// <summary>
        /// True if the value is one of the property names offered in the mapping grid.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsConditionMappingGridPropertyValue(string value)
        {
            // "" is always found, because PrepareConditionMappingGrid adds it first, so an empty
            // property name always counts as valid.
            var nameCol = (DataGridViewComboBoxColumn)ConditionMappingDataGridView.Columns[PropertyName.Index];
            if (nameCol.Items.IndexOf(value) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs after the close is confirmed. It saves the tree XML beside the estimating database,
        /// then releases the license and the wrapper's resources, each in its own try so that one
        /// failure does not skip the rest.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();

            // Save the data attached to conditions from this session
            if (AttachedFilesPath().Length > 0)
            {
                // A new estimating database may not have the folder yet, so it is created. If
                // creation fails, the user is told that this session's entries cannot be saved.
                if (!Directory.Exists(AttachedFilesPath()))
                {
                    // If the path does not exist, (usually a brand new database) then create it
                    // so the database files can be saved.
                    try
                    {
                        Directory.CreateDirectory(AttachedFilesPath());
                    }
                    catch (Exception ex)
                    {
                        string message = "The application cannot save entries you have made during this session.  The following folder does not exist and cannot be created:" +
                                         System.Environment.NewLine + System.Environment.NewLine +
                                         AttachedFilesPath() + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                        
                        MessageBox.Show(message, "Cannot Save Changes");
                    }
                }
                // Checked again so that a failed creation skips XmlStore instead of writing to a
                // missing folder.
                if (Directory.Exists(AttachedFilesPath()))
                {
                    try
                    {
                        m_databaseRoot.XmlStore(AttachedFilesPath());
                    }
                    catch (Exception ex)
                    {
                        Tools.AssertLog(false, "MainForm_FormClosed - Failed in m_databaseRoot.XmlStore: Exception=" + System.Environment.NewLine + ex.Message);
                    }
                }
            }

            //  Release the Eplan Takeoff License
            try
            {
                // Released on every close, even when the earlier saving failed.
                m_estWrapper.ReleaseEplanTakeoffLicense();
            }
            catch (Exception ex)
            {
                Tools.AssertLog(false, "MainForm_FormClosed - Failed in m_estWrapper.ReleaseEplanTakeoffLicense(): Exception=" + System.Environment.NewLine + ex.Message);
            }

            // Release all of the wrapper resources
            try
            {
                m_estWrapper.ReleaseResources();
            }
            catch (Exception ex)
            {
                Tools.AssertLog(false, "MainForm_FormClosed - Failed in m_estWrapper.ReleaseResources(): Exception=" + System.Environment.NewLine + ex.Message);
            }
            Tools.RestoreCursor(waitCursorSetting);
        }

        /// <summary>
        /// Central dispatcher for mapping-grid changes. It marks the mapping dirty and routes the
        /// change to the handler for the column that changed. Header changes, with row index -1,
        /// are ignored.
        /// </summary>
        private void ConditionMappingDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Incremented before any handler runs, so cell writes made inside the handlers raise
            // nested events at depth 2 or more. It is decremented on the way out.
            m_ConditionMappingDataGridView_CellValueChanged_Recursion++;
            if (e.RowIndex >= 0)
            {
                // Marked dirty before the column-specific work. While ApplyMappingToRow is writing
                // cells, ConditionMappingChanged ignores this call.
                ConditionMappingChanged(true);
                if (e.ColumnIndex == ConditionMappingDataGridView.Columns.IndexOf(PropertyName))
                {
                    ConditionMappingPropertyNameChanged(e.RowIndex);
                }
                else if (e.ColumnIndex == ConditionMappingDataGridView.Columns.IndexOf(ConversionFactor))
                {
                    ConditionMappingConversionFactorChanged(e.RowIndex);
                }
                else if (e.ColumnIndex == ConditionMappingDataGridView.Columns.IndexOf(VariableValue))
                {
                    ConditionMappingVariableValueChanged(e.RowIndex);
                }
            }
            m_ConditionMappingDataGridView_CellValueChanged_Recursion--;
        }
        /// <summary>
        /// Sets or clears the dirty state and the Save and Cancel buttons together. During
        /// programmatic fills it changes nothing, and only a "changed" call is expected in that
        /// case.
        /// </summary>
        private void ConditionMappingChanged(bool changed)
        {
            if (!m_bSettingMappingValues)
            {
                m_bMappingChanged = changed;

                SaveMappingButton.Enabled = changed;
                CancelMappingChangesButton.Enabled = changed;

                if (changed)
                {
                    // The edited assignment is recorded from the current selection. The mapping
                    // grid has rows only while an assignment node is selected.
                    if (ConditionTreeView.SelectedNode.Tag is AssignmentInfo)
                    {
                        m_MappingAssignmentChanged = ConditionTreeView.SelectedNode.Tag as AssignmentInfo;
                    }
                    else
                    {
                        Tools.AssertLog(false, "MainForm.SaveMappingChange: Invalid tag type");
                    }
                }
                else
                {
                    m_MappingAssignmentChanged = null;
                }
            }
            else
            {
                Tools.AssertLog(changed, "MainForm.ConditionMappingChanged:  This should not occur.");
            }
        }

        /// <summary>
        /// Sets the necessary column contents depending on the current property name
        /// in a changed row(except the one dealing with the propertyName) based on the
        /// propertyName argument
        /// </summary>
        /// <param name="rowIndex"></param>
        private void ConditionMappingPropertyNameChanged(int rowIndex)
        {
            // Updates a row after its property choice changes. Choosing no property restores the
            // default and makes the value editable again. Choosing a property copies that
            // property's value and unit into the row, clears the factor and locks the value.
            var rowObj = ConditionMappingDataGridView.Rows[rowIndex];

            // Default cell contents
            rowObj.Cells[VariableValue.Index].Style.Font = new Font(ConditionMappingDataGridView.Font, FontStyle.Italic);
            rowObj.Cells[VariableValue.Index].Style.ForeColor = Color.Blue;

            object valueStr = rowObj.Cells[PropertyName.Index].Value;
            var propertyName = "";
            // A drop-down cell may hold null or a non-string value. Both are treated as no
            // property.
            if (valueStr is string)
            {
                propertyName = rowObj.Cells[PropertyName.Index].Value.ToString();
            }


            // Clear the mapping cells when no property is selected
            if (propertyName.Length == 0)
            {
                // Default cell contents, place back in if the user clears it
                rowObj.Cells[VariableValue.Index].Value = "";
                // The default is restored after blanking, as in ApplyMappingToRow, and the row is
                // cleared back to unmapped.
                SetDefaultValue(rowObj.Cells[VariableName.Index].Value.ToString(), rowObj.Cells[VariableValue.Index]);
                rowObj.Cells[VariableValue.Index].ReadOnly = false;

                rowObj.Cells[PropertyUnit.Index].Value = "";
                rowObj.Cells[PropertyValue.Index].Value = "";
                rowObj.Cells[ConversionFactor.Index].Value = "";
                rowObj.Cells[ConversionFactor.Index].ReadOnly = false;
                rowObj.Cells[ConversionUnit.Index].Value = "";

                return;
            }


            // Look up the condition property selected
            string propertyValue = "";
            string propertyUnit = "";
            string convUnit = "";
            string variableUnit = "";
            // Searches the condition properties grid for the row with the chosen name and takes
            // its value and unit. A name that is not found leaves the value, the unit and the
            // conversion unit empty.
            foreach (DataGridViewRow rowObjInner in ConditionPropertiesDataGridView.Rows)
            {
                if (rowObjInner != null && rowObjInner.Cells[propName.Index].Value is string &&
                    (string)rowObjInner.Cells[propName.Index].Value == propertyName)
                {
                    Tools.AssertLog(rowObjInner.Cells[propValue.Index].Value is string, "MainForm.ConditionMappingPropertyNameChanged:  Invalid property name");
                    object valueObjTmp = rowObjInner.Cells[propValue.Index].Value;
                    if (valueObjTmp != null) propertyValue = valueObjTmp.ToString();

                    if (rowObjInner.Cells[propUnit.Index].Value != null) propertyUnit = rowObjInner.Cells[propUnit.Index].Value.ToString();

                    if (rowObj.Cells[VariableUnit.Index].Value != null) variableUnit = rowObj.Cells[VariableUnit.Index].Value.ToString();

                    bool inverted = false;
                    object invertTag = rowObj.Cells[ConversionUnit.Index].Tag;
                    // Only a bool Tag is honoured. Anything else means the factor is not inverted.
                    if (invertTag is bool) inverted = Convert.ToBoolean(invertTag);
                    convUnit = Tools.BuildConversionUnit(propertyUnit, variableUnit, inverted);
                    break;
                }
            }

            // Update the changed cell and its column contents.
            rowObj.Cells[PropertyUnit.Index].Value = propertyUnit;
            rowObj.Cells[PropertyValue.Index].Value = propertyValue;
            // A newly chosen property starts without a factor. When a stored mapping is reapplied,
            // ApplyMappingToRow writes the factor after this.
            rowObj.Cells[ConversionFactor.Index].Value = "";

            // Indicate that the variable value may not be edited.
            rowObj.Cells[VariableValue.Index].Value = propertyValue;  // Reset the value displayed, won't be committed any way
            // The value cell is locked while a property feeds it. Choosing the empty property
            // unlocks it again.
            rowObj.Cells[VariableValue.Index].ReadOnly = true;

            // Indicate the final conversion unit
            rowObj.Cells[ConversionUnit.Index].Value = convUnit;
        }

        /// <summary>
        /// Recalculate the variable value when the conversion factor changes.
        /// </summary>
        /// <param name="rowIndex"></param>
        private void ConditionMappingConversionFactorChanged(int rowIndex)
        {
            // Update the value of the formula variable when the ConversionFactor or PropertyValue columns change
            // but only if the PropertyName Name has a value, because otherwise it is user input.
            var valueObj = ConditionMappingDataGridView.Rows[rowIndex].Cells[PropertyName.Index].Value;
            // Only mapped rows are recalculated. Otherwise the value column holds user input and
            // is left alone.
            if (valueObj != null && valueObj.ToString().Length > 0)
            {
                // Get the property value
                double propValue = 0;
                var valueCell = ConditionMappingDataGridView.Rows[rowIndex].Cells[PropertyValue.Index].Value;
                if (valueCell != null)
                {
                    // The property value is the rounded text copied from the condition properties
                    // grid, for example "12.5".
                    propValue = Tools.ConvertStringToDoubleEx(valueCell);
                }

                // Get the conversion factor - Must be a valid number
                double conversionFactor = 0;
                var factorCell = ConditionMappingDataGridView.Rows[rowIndex].Cells[ConversionFactor.Index].Value;
                if (factorCell != null)
                {
                    try
                    {
                        conversionFactor = Tools.ConvertStringToDoubleEx(factorCell);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Invalid Conversion Factor");
                        ConditionMappingDataGridView.Rows[rowIndex].Cells[ConversionFactor.Index].Value = "";
                    }
                }

                // Update the variable value
                double newValue = propValue;
                // A factor of 0 (blank or rejected) or 1 leaves the property value as is. Any
                // other factor scales it and rounds to three decimals; for example, 12.5 × 0.3048
                // gives 3.81, and 10 × 0.333333 gives 3.333.
                if (conversionFactor != 0 && conversionFactor != 1)
                {
                    newValue *= conversionFactor;
                    newValue = Math.Round(newValue, 3);
                }

                // Writing the result raises a nested CellValueChanged at depth 2, which
                // ConditionMappingVariableValueChanged ignores.
                ConditionMappingDataGridView.Rows[rowIndex].Cells[VariableValue.Index].Value = newValue;
            }
        }

        /// <summary>
        /// Format a variable value entered by the user.
        /// </summary>
        /// <param name="rowIdx"></param>
        private void ConditionMappingVariableValueChanged(int rowIdx)
        {
            // Don't do anything if executing CellValueChanged event, and the event results in 
            // computations that modify values in the datagrid.
            if (m_ConditionMappingDataGridView_CellValueChanged_Recursion == 1)  // Top level
            {
                // Values written by ApplyMappingToRow are left exactly as written.
                if (!m_bSettingMappingValues)
                {
                    var row = ConditionMappingDataGridView.Rows[rowIdx];
                    var valueCell = row.Cells[VariableValue.Index];
                    // The entry is trimmed before any checks, so an entry of spaces only counts as
                    // cleared.
                    string cellText = Tools.ConvertObjectToStringEx(valueCell.Value).Trim();
                    var mappingFont = ConditionMappingDataGridView.Font;
                    if (cellText.Length > 0)
                    {
                        // Normal, operator-entered values are bold and black.
                        var variableName = row.Cells[VariableName.Index].Value.ToString();
                        // For yes/no variables, the answer is normalised to "0" or "1" before it
                        // is styled as user input.
                        var vnameLast = variableName.Substring((variableName.Length - 1));
                        if (vnameLast == "?")
                        {
                            // Yes/No entry
                            if (!Tools.IsDecimal(cellText))
                            {
                                // Accept only valid yes or no values
                                if (String.Compare(cellText.Substring(0, 1), "n", true) == 0)
                                {
                                    // Any text starting with "n" or "N" becomes "0", and any text
                                    // starting with "y" or "Y" becomes "1". Other non-numeric text
                                    // is left as typed, although CellValidating normally rejects
                                    // it first.
                                    valueCell.Value = "0";
                                }
                                else if (String.Compare(cellText.Substring(0, 1), "y", true) == 0)
                                {
                                    valueCell.Value = "1";
                                }
                            }
                            else
                            {
                                // Floating point entry - round down to 0 or up to 1
                                double val = Convert.ToDouble(cellText);
                                // Numbers are snapped at 0.0005. For example, "0.0004" and "-3"
                                // become "0", while "0.0005" and "2" become "1".
                                if (val < 0.0005)
                                {
                                    valueCell.Value = "0";
                                }
                                else
                                {
                                    valueCell.Value = "1";
                                }
                            }
                        }

                        // Bold black marks operator input. StoreMappingRow saves only bold values
                        // as the mapping's quantity.
                        valueCell.Style.Font = new Font(mappingFont, FontStyle.Bold);
                        valueCell.Style.ForeColor = Color.Black;
                    }
                    else
                    {
                        // Un-edited, default means italics and colored value.
                        valueCell.Style.Font = new Font(mappingFont, FontStyle.Italic);
                        // A cleared entry goes back to the default style, and the default value is
                        // put back in.
                        valueCell.Style.ForeColor = Color.Blue;

                        valueCell.Value = "";
                        SetDefaultValue(row.Cells[VariableName.Index].Value.ToString(), row.Cells[VariableValue.Index]);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the mapping grid for the selected assembly, in the same way as
        /// DisplayItemProperties. The Assembly quantity row is added only when the assembly has no
        /// assembly calculation, while the Quantity row and the variable rows are always added.
        /// </summary>
        private void DisplayAssemblyProperties()
        {
            SaveMappingChange();

            if (!m_estWrapper.IsAnAssemblySelected())
            {
                Tools.AssertLog(false, "MainForm.DisplayAssemblyProperties:  m_estWrapper.IsAnAssemblySelected() returned false.");
                return;
            }
            AssignmentInfo assignmentInfo = (AssignmentInfo)ConditionTreeView.SelectedNode.Tag;
            if (!assignmentInfo.IsAssembly())
            {
                Tools.AssertLog(false, "MainForm.DisplayAssemblyProperties - An Assembly is not selected in the tree view.");
                return;
            }

            string assemblyId = m_estWrapper.GetSelectedAssemblyId();
            string assemblyDescription = m_estWrapper.GetSelectedAssemblyDescription();
            ItemOrAssemblyTextBox.Text = @"Assembly: " + assemblyId.Trim() + @"     " + assemblyDescription;

            ConditionMappingDataGridView.Rows.Clear();
            PrepareConditionMappingGrid();

            var rowIdx = 0;
            DataGridViewRow mappingRow = null;
            // The Assembly quantity row uses the assembly's own unit and is filled from the stored
            // mapping like every other row.
            if (!m_estWrapper.GetSelectedAssemblyHasAsmCalc())
            {
                var assemblyUnit = m_estWrapper.GetSelectedAssemblyUnit();
                rowIdx = ConditionMappingDataGridView.Rows.Add(cnstAssemblyQuantity, "", assemblyUnit, "", "", "", "", "");
                ConditionMappingDataGridView.Rows[rowIdx].Cells[VariableName.Index].ToolTipText = @"Assembly quantity represents the conceptual size of the assembly.";
                ApplyMappingToRow(assignmentInfo, cnstAssemblyQuantity, ConditionMappingDataGridView.Rows[rowIdx]);
            }

            // Add the special variable 'Quantity'
            rowIdx = ConditionMappingDataGridView.Rows.Add(cnstQuantity, "", "", "", "", "", "", "");
            ConditionMappingDataGridView.Rows[rowIdx].Cells[VariableName.Index].ToolTipText = @"The calculation result is multiplied by Quantity.";
            ApplyMappingToRow(assignmentInfo, cnstQuantity, ConditionMappingDataGridView.Rows[rowIdx]);

            // Get each element of the resource item variables array, construct a name for
            // it to place in the variable value names table, and initialize fields for the
            // variable in case there is nothing in the condition that sets its value.
            string[] variables = m_estWrapper.GetSelectedAssemblyVariables();
            // Same flat layout as item variables: six strings per variable, with any incomplete
            // trailing group ignored.
            int varCount = variables.GetLength(0) / vaDimension;
            for (int varIndex = 0; varIndex < varCount; varIndex++)
            {
                string variableName = variables[varIndex * vaDimension + vaName];
                string unit = variables[varIndex * vaDimension + vaUnit];
                string defaultValue = variables[varIndex * vaDimension + vaDefault];
                string minValue = variables[varIndex * vaDimension + vaMin];
                string maxValue = variables[varIndex * vaDimension + vaMax];
                string helpText = variables[varIndex * vaDimension + vaHelp];

                rowIdx = ConditionMappingDataGridView.Rows.Add(variableName, "", unit, "", "", "", "", "");

                mappingRow = ConditionMappingDataGridView.Rows[rowIdx];
                mappingRow.Cells[VariableName.Index].ToolTipText = helpText;   // Variable description
                mappingRow.Cells[VariableValue.Index].Tag = new String[] { defaultValue, minValue, maxValue };

                ApplyMappingToRow(assignmentInfo, variables[varIndex * vaDimension + vaName], mappingRow);
                // If the variable name ends with '?', then format it as a yes/no variable
                if (variableName.Length > 0 && (variableName.Substring((variableName.Length - 1), 1) == "?"))
                {
                    mappingRow.Cells[PropertyName.Index].Value = ""; // Never show a value
                    mappingRow.Cells[PropertyName.Index].ReadOnly = true;    // Cannot be edited
                }
            }
        }

        /// <summary>
        /// On confirmation, the grid is rebuilt from the stored mappings, which discards the edits
        /// and clears the dirty state.
        /// </summary>
        private void CancelMappingChangesButton_Click(object sender, EventArgs e)
        {
            if (m_bMappingChanged)
            {
                string questionText = "Are you sure you want to cancel your changes?" + System.Environment.NewLine +
                                      System.Environment.NewLine + "Click 'Yes' to cancel the changes." + System.Environment.NewLine +
                                      "Click 'No' to continue editing.";

                DialogResult question = MessageBox.Show(questionText, "Cancel Item Mapping Changes", MessageBoxButtons.YesNo);
                if (question == DialogResult.Yes)
                {
                    ClearMappingRows();
                }
            }
            else
            {
                Tools.AssertLog(false, "MainForm.CancelMappingChangesButton_Click:  Invalid condition");
            }
        }

        /// <summary>
        /// FilterIndex is one-based, so 2 makes "All files" the starting filter.
        /// </summary>
        void openAnOstAccessDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = @"c:\";
            openFileDialog1.Filter = @"OST Access database (*.mdb)|*.mdb|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                var bDatabaseOpened = false;
                try
                {
                    // The file is opened in OST first and then loaded into the tree. Any exception
                    // counts as a failure and leads to the same message.
                    m_ostOpen.SelectDatabase(openFileDialog1.FileName);
                    bDatabaseOpened = SelectOstObject(openFileDialog1.FileName);
                }
                catch (Exception)
                {
                }
                if (!bDatabaseOpened)
                {
                    MessageBox.Show(@"The selected database could not be opened by OST.", @"Database Not Opened");
                }
            }
        }

        /// <summary>
        /// Selects an SQL database through the OSTDatabaseAccess.dll using a typeical
        /// server/database plus authentication (or blank login/password) authentication.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void openAnOstSqlDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is created once, so values entered are kept when it is shown again.
            OpenSqlDatabaseForm openSqlDatabaseForm = new OpenSqlDatabaseForm("", "", false);

            DialogResult dlgResult = DialogResult.OK;
            DbConnection newConnection = null;
            // The dialog is shown again only when the full path could not be built. Both later
            // failures return, and success ends the loop because newConnection is set.
            while (dlgResult != DialogResult.Cancel && newConnection == null)
            {
                dlgResult = openSqlDatabaseForm.ShowDialog(this);
                if (dlgResult == DialogResult.OK)
                {
                    var ostDatabaseFullPath = "";
                    CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();

                    // Open and make a note of the open database in this program, and in OST
                    try
                    {
                        // The full path comes from the dialog's values and is used both for OST
                        // and as the key of the tree's database entry.
                        ostDatabaseFullPath = openSqlDatabaseForm.GetOstFullPath();

                        Tools.RestoreCursor(waitCursorSetting);
                    }
                    catch (Exception ex)
                    {
                        Tools.RestoreCursor(waitCursorSetting);

                        string message =
                            @"The specified database could not be opened by the datbase access component.  " +
                            System.Environment.NewLine + System.Environment.NewLine +
                            @"The error message returned by the component is:" + System.Environment.NewLine + @"""" +
                            ex.Message + @"""";
                        MessageBox.Show(message, @"Database Not Opened");
                        // Reset so that the block below is skipped and the loop shows the dialog
                        // again.
                        ostDatabaseFullPath = "";
                    }

                    if (ostDatabaseFullPath.Length > 0)
                    {
                        try
                        {
                            m_ostOpen.SelectDatabase(ostDatabaseFullPath);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(@"The specified database could not be opened by OST.", @"Database Not Opened");
                            return;
                        }

                        // Try to create a database connection through the Ost database access component
                        try
                        {
                            OstDatabaseAccessor ostDatabaseAccessor = new OstDatabaseAccessor();
                            // The connection is opened only to check the login and password. The
                            // result is used just as a success test.
                            newConnection = ostDatabaseAccessor.GetDatabaseConnection(ostDatabaseFullPath, false, openSqlDatabaseForm.GetLogin(),
                                                                      openSqlDatabaseForm.GetPassword());
                        }
                        catch
                        {
                            newConnection = null;
                        }

                        if (newConnection != null)
                        {
                            // The dictionary is keyed by the sort key, so the path is converted
                            // before the lookup.
                            string fullPath = DatabaseInfo.BuildSortKey(ostDatabaseFullPath);

                            if (m_databaseRoot.Databases.Keys.Contains(fullPath))
                            {
                                DatabaseInfo databaseInfo = m_databaseRoot.Databases[fullPath];
                                // A database earlier marked off-line is set on-line again before
                                // SelectOstObject reloads it.
                                if (databaseInfo != null && !databaseInfo.OnLine)
                                {
                                    databaseInfo.OnLine = true;
                                }
                            }
                            SelectOstObject(ostDatabaseFullPath);
                        }
                        else
                        {
                            MessageBox.Show(@"The specified database could not be opened using the information provided.",
                                            @"Database Not Opened");
                            return;
                        }
                    }
                }
            }
        }

        // Display the dialog that enables the user to select an item, then add the
        // item to the tree view and edit its mapping.
        void AssignItemToolStripButton_Click(object sender, EventArgs e)
        {
            // Don't let the user doubleclick and activate this button twice.
            // (mouse pointer shoult not be near this button after clicking it)
            toolStrip1.Capture = false;

            AssignItem();
        }

        /// <summary>
        /// Adds an item assignment to the selected condition. It needs an open estimating database
        /// and a confirmed selection dialog. The new assignment is selected, its mapping grid is
        /// shown, and its default rows are stored straight away.
        /// </summary>
        public void AssignItem()
        {
            if (!m_estWrapper.IsDatabaseOpen())
            {
                MessageBox.Show(
                    @"Open an estimating database before clicking Select Item.",
                    @"No Estimating Database");
                return;
            }

            // The dialog leaves the chosen item as the wrapper's current selection, which AddItem
            // reads.
            bool bSelectItem = m_estWrapper.SelectItemDialog();
            if (bSelectItem)
            {
                AssignmentInfo assignedItemInfo = AddItem();
                if (assignedItemInfo != null)
                {
                    // Selecting the new node raises ConditionTreeView_AfterSelect, which handles
                    // pending edits for the previous selection before the grid is filled again.
                    ConditionTreeView.SelectedNode = assignedItemInfo.Node;
                    DisplayItemProperties();

                    // Stores the rows just shown, so the new assignment has a mapping entry for
                    // every variable and the dirty state starts clear.
                    StoreMappingRows();
                }
            }
        }

        // Display the dialog that enables the user to select an assembly, then add the
        // assembly to the tree view and display its variables in the mapping grid
        private void AssignAssemblyToolStripButton_Click(object sender, EventArgs e)
        {
            // Don't let the user doubleclick and activate this button twice.
            // (mouse pointer shoult not be near this button after clicking it)
            toolStrip1.Capture = false;

            AssignAssembly();
        }

        /// <summary>
        /// Like AssignItem, but the target condition is checked before the assembly dialog opens,
        /// so the dialog is never shown without somewhere to put the result.
        /// </summary>
        public void AssignAssembly()
        {
            if (!m_estWrapper.IsDatabaseOpen())
            {
                MessageBox.Show(
                    @"Open an estimating database before clicking Select Assembly.",
                    @"No Estimating Database");
                return;
            }

            TreeNode selectedNode = ConditionTreeView.SelectedNode;
            if (selectedNode == null)
            {
                Tools.AssertLog(false, "MainForm.AssignAssemblyToolStripButton_Click:  selectedNode is null.  This should not happen wehen an OST database is open");
                return;
            }

            ConditionInfo condition = null;
            if (selectedNode.Tag is ConditionInfo)
            {
                condition = (ConditionInfo)selectedNode.Tag;
            }
            else if (selectedNode.Tag is AssignmentInfo)
            {
                AssignmentInfo assignmentInfo = (AssignmentInfo)selectedNode.Tag;
                // For an assignment node, the parent's tree node tag gives the condition that owns
                // it.
                condition = (ConditionInfo)(assignmentInfo.Parent.Node.Tag);
            }
            if (condition == null)
            {
                Tools.AssertLog(false, "MainForm.AssignAssemblyToolStripButton_Click:  The 'Assign Assembly' should only be active when a Condition, Item, or Assemby is selected");
                return;
            }

            bool bSelectAssembly = m_estWrapper.SelectAssemblyDialog();
            if (bSelectAssembly)
            {
                // AddAssemblyNode resolves the condition again from the selection and reads the
                // assembly chosen in the dialog.
                AssignmentInfo assignedAssemblyInfo = AddAssemblyNode();
                if (assignedAssemblyInfo != null)
                {
                    ConditionTreeView.SelectedNode = assignedAssemblyInfo.Node;
                    DisplayAssemblyProperties();

                    StoreMappingRows();
                }
            }
        }

        void SelectHilightedConditionStripButton_Click(object sender, EventArgs e)
        {
            // With an empty path, SelectOstObject reads the database, project and condition
            // highlighted in OST.
            SelectOstObject("");    // Passing a zero length string make the user select one
        }

        void SaveMappingButton_Click(object sender, EventArgs e)
        {
            // Saves the grid rows to the assignment and clears the dirty state.
            StoreMappingRows();
        }

        /// <summary>
        /// Saves every grid row into the target assignment's Mappings, then clears the dirty state
        /// and disables Save and Cancel.
        /// </summary>
        private void StoreMappingRows()
        {
            foreach (DataGridViewRow dataRow in ConditionMappingDataGridView.Rows)
            {
                StoreMappingRow(dataRow);
            }

            ConditionMappingChanged(false);
        }

        /// <summary>
        /// - codeItem.Mappings are indexed by variableName, which is the name of the formula variable
        /// - PropertyName is the name of the Condition Info Property that the user has selected 
        /// from a drop down list in ConditionMappingDataGridView
        /// </summary>
        private void StoreMappingRow(DataGridViewRow row)
        {
            // The variable name is the Mappings key. A non-string property or factor cell is
            // stored as "".
            string variableName = row.Cells[VariableName.Index].Value.ToString();
            string propertyName = "";
            if (row.Cells[PropertyName.Index].Value is string)
            {
                propertyName = row.Cells[PropertyName.Index].Value.ToString();
            }
            string conversionFactor = "";
            if (row.Cells[ConversionFactor.Index].Value is string)
            {
                conversionFactor = row.Cells[ConversionFactor.Index].Value.ToString();
            }
            bool invert = false;
            if (row.Cells[ConversionUnit.Index].Tag is bool)
            {
                invert = Convert.ToBoolean(row.Cells[ConversionUnit.Index].Tag);
            }
            string quantity = "";
            // The value is stored as the quantity only when it was typed by the user, which is
            // marked by bold text. Defaults and values derived from a property are stored as "".
            if (row.Cells[VariableValue.Index].Style.Font != null &&
                row.Cells[VariableValue.Index].Style.Font.Bold)
            {
                quantity = Tools.ConvertObjectToStringEx(row.Cells[VariableValue.Index].Value);
            }
            AssignmentInfo assignmentInfo = null;
            // While dirty, the recorded assignment is used instead of the selection, because the
            // selection may already have moved to another node.
            if (m_bMappingChanged)
            {
                Tools.AssertLog(m_MappingAssignmentChanged != null, "MainForm.StoreMappingRow: m_MappingAssignmentChanged is null");
                assignmentInfo = m_MappingAssignmentChanged;
            }
            else if (ConditionTreeView.SelectedNode.Tag is AssignmentInfo)
            {
                assignmentInfo = ConditionTreeView.SelectedNode.Tag as AssignmentInfo;
            }
            else
            {
                Tools.AssertLog(false, "MainForm.StoreMappingRow: Unexpected tag type");
            }
            if (assignmentInfo != null)
            {
                // variableName is the key to the mapping
                MappingInfo mappingInfo = null;
                // Mappings are created on demand. Saving a row updates the existing entry in
                // place.
                if (assignmentInfo.Mappings.ContainsKey(variableName))
                {
                    mappingInfo = assignmentInfo.Mappings[variableName];
                }
                else
                {
                    mappingInfo = new MappingInfo(variableName);
                    assignmentInfo.Mappings.Add(variableName, mappingInfo);
                }
                mappingInfo.PropertyName = propertyName;
                mappingInfo.ConversionFactor = conversionFactor;
                mappingInfo.InvertFactor = invert;
                mappingInfo.Quantity = quantity;
            }
        }

        /// <summary>
        /// Rolls the grid back to the stored mappings. It targets the recorded edited assignment if
        /// there is one, otherwise the selected assignment, and clears the dirty state even when
        /// there is no assignment.
        /// </summary>
        public void ClearMappingRows()
        {
            AssignmentInfo assignmentInfo = null;
            try
            {
                // A non-assignment tag gives null through "as". The catch handles a missing
                // selection.
                assignmentInfo = (m_bMappingChanged && m_MappingAssignmentChanged != null)
                                     ? m_MappingAssignmentChanged
                                     : ConditionTreeView.SelectedNode.Tag as AssignmentInfo;
            }
            catch (Exception ex)
            {
                Tools.AssertLog(false, @"MainForm.ClearMappingRows:  Invalid condition." + System.Environment.NewLine +
                                       "ConditionTreeView.SelectedNode.Tag is not an AssignmentInfo object." + System.Environment.NewLine +
                                       "Exception message=" + ex.Message);
                return;
            }

            if (assignmentInfo != null)
            {
                foreach (DataGridViewRow dataRow in ConditionMappingDataGridView.Rows)
                {
                    // Each row is refilled from its stored mapping under its own variable name,
                    // which keeps the default values held in the Tags.
                    ApplyMappingToRow(assignmentInfo, dataRow.Cells[VariableName.Index].Value.ToString(), dataRow);
                }
            }
            ConditionMappingChanged(false);
        }

        /// <summary>
        /// Returns an empty string if the database path length is zero.
        /// </summary>
        public string AttachedFilesPath()
        {
            // Worked example: an estimating database path of "C:\Est" becomes
            // "C:\Est\pvData\pes_dat\AttachedFiles". A trailing backslash is not doubled, and with
            // no open database the result is "".
            string path = m_estWrapper.GetDatabasePath();
            if (path.Length > 0)
            {
                if (path.Substring(path.Length - 1, 1) != @"\")
                {
                    path += @"\";
                }
                path += @"pvData\pes_dat\AttachedFiles";
            }
            return path;
        }

        /// <summary>
        /// Delete removes only assignment nodes. Databases, projects and conditions ignore the key.
        /// </summary>
        void ConditionTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Remove an item or assembly from a condition.  (This can normally only occur if an item or
                // assembly assignment is being deleted.)
                TreeNode treeNode = ConditionTreeView.SelectedNode;
                if (treeNode != null && treeNode.Tag is AssignmentInfo)
                {
                    AssignmentInfo assembly = treeNode.Tag as AssignmentInfo;
                    assembly.RemoveAssignment(true);
                }
            }
        }

        void CreateEstimateToolStripButton_Click(object sender, EventArgs e)
        {
            toolStrip1.Capture = false;

            CreateEstimate();
        }

        /// <summary>
        /// The checks guarantee an open estimating database and a selected project before the work
        /// is handed to the project's new-estimate flow.
        /// </summary>
        public void CreateEstimate()
        {
            // Check for prerequisites
            if (!m_estWrapper.IsDatabaseOpen())
            {
                MessageBox.Show(@"Open an estimating database before clicking Create estimate.",
                                @"No Estimating Database");
                return;
            }
            if (ConditionTreeView.SelectedNode == null)
            {
                Tools.AssertLog(false, "No tree node selected");
                return;
            }
            if (ConditionTreeView.SelectedNode.Tag == null)
            {
                Tools.AssertLog(false, "Selected tree node tag is null");
                return;
            }
            if (!(ConditionTreeView.SelectedNode.Tag is ProjectInfo))
            {
                Tools.AssertLog(false, "Selected tree node is not a project");
                return;
            }

            ProjectInfo projectInfo = ConditionTreeView.SelectedNode.Tag as ProjectInfo;

            // UpdateAssignmentButtons only enables this button for real projects that have at
            // least one assignment.
            projectInfo.TakeoffToNewEstimateUI();
        }

        void ExistingEstimateToolStripButton_Click(object sender, EventArgs e)
        {
            toolStrip1.Capture = false;
            OpenEstimate();
        }

        /// <summary>
        /// Same checks as CreateEstimate, but the takeoff goes into an existing estimate.
        /// </summary>
        public void OpenEstimate()
        {
            // Check for prerequisites
            if (!m_estWrapper.IsDatabaseOpen())
            {
                MessageBox.Show(@"Open an estimating database before clicking Create estimate.",
                                @"No Estimating Database");
                return;
            }
            if (ConditionTreeView.SelectedNode == null)
            {
                Tools.AssertLog(false, "No tree node selected");
                return;
            }
            if (ConditionTreeView.SelectedNode.Tag == null)
            {
                Tools.AssertLog(false, "Selected tree node tag is null");
                return;
            }
            if (!(ConditionTreeView.SelectedNode.Tag is ProjectInfo))
            {
                Tools.AssertLog(false, "Selected tree node is not a project");
                return;
            }

            ProjectInfo projectInfo = ConditionTreeView.SelectedNode.Tag as ProjectInfo;

            projectInfo.TakeoffToExistingEstimateUI();
        }

        /// <summary>
        /// All three help entry points open the default help page.
        /// </summary>
        void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisplayHelp("");
        }

        void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DisplayHelp("");
        }

        void HelpToolStripButton_Click(object sender, EventArgs e)
        {
            DisplayHelp("");
        }

        #region Monitor edits in the DataGridViewComboBoxControl cells
        /// <summary>
        /// Combo box editing control currently shown in the mapping grid.
        /// </summary>
        DataGridViewComboBoxEditingControl m_ConditionMappingDataGridComboBox;

        /// <summary>
        /// Text box editing control currently shown in the mapping grid.
        /// </summary>
        DataGridViewTextBoxEditingControl m_ConditionMappingDataGridTextBox;

        /// <summary>
        /// Hook the editing control shown when the user edits a cell in the grid.
        /// </summary>
        void ConditionMappingDataGridView_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Combobox
            if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
            {
                // Only one editing control is expected to be hooked at a time. CellEndEdit unhooks
                // it and resets the field.
                Tools.AssertLog(m_ConditionMappingDataGridComboBox == null, "MainForm.ConditionMappingDataGridView_EditingControlShowing: ComboBox editing control not null.");

                m_ConditionMappingDataGridComboBox = e.Control as DataGridViewComboBoxEditingControl;

                // Hooking the editing control marks the mapping dirty on the first selection
                // change, before the cell commits, so Save and Cancel are enabled while the user
                // is still in the cell.
                m_ConditionMappingDataGridComboBox.SelectedIndexChanged += ConditionMappingDataGridComboBox_SelectedIndexChanged;
            }
            // Textbox also implements IDataGridViewTextBoxEditingControl
            else if (e.Control.GetType() == typeof(DataGridViewTextBoxEditingControl))
            {
                Tools.AssertLog(m_ConditionMappingDataGridTextBox == null, "MainForm.ConditionMappingDataGridView_EditingControlShowing: TextBox editing control not null.");

                m_ConditionMappingDataGridTextBox = e.Control as DataGridViewTextBoxEditingControl;

                // Every keystroke in a text cell marks the mapping dirty straight away.
                m_ConditionMappingDataGridTextBox.TextChanged += ConditionMappingDataGridTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Set the ConditionMappingChanged to true when the user presses the edit button in the datagridview cell
        /// </summary>
        void ConditionMappingDataGridComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Fires while the combo box is open, before the value reaches the cell.
            ConditionMappingChanged(true);
        }

        /// <summary>
        /// Set the ConditionMappingChanged to true when the value in the cell is modified using text editing functions
        /// </summary>
        void ConditionMappingDataGridTextBox_TextChanged(Object sender, EventArgs e)
        {
            ConditionMappingChanged(true);
        }

        /// <summary>
        /// Unhook the editing controls when the user finishes editing a cell.
        /// </summary>
        void ConditionMappingDataGridView_CellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {
            // The handlers are removed because the grid reuses its editing controls. Without this,
            // handlers would pile up each time the same control is shown again.
            if (m_ConditionMappingDataGridComboBox != null)
            {
                m_ConditionMappingDataGridComboBox.SelectedIndexChanged -= ConditionMappingDataGridComboBox_SelectedIndexChanged;
                m_ConditionMappingDataGridComboBox = null;
            }
            if (m_ConditionMappingDataGridTextBox != null)
            {
                m_ConditionMappingDataGridTextBox.TextChanged -= ConditionMappingDataGridTextBox_TextChanged;
                m_ConditionMappingDataGridTextBox = null;
            }
        }
        #endregion Monitor edits in the DataGridViewComboBoxControl cells


        /// <summary>
        /// Reloads every known database from OST in turn, under one wait cursor.
        /// </summary>
        void refreshProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();

            foreach (KeyValuePair<string, DatabaseInfo> kvp in m_databaseRoot.Databases)
            {
                // CheckConnection runs first. The on-line state then comes from whether
                // SelectOstObject could rebuild the database's branch.
                DatabaseInfo databaseInfo = kvp.Value;

                // Determine if the database connection is available
                databaseInfo.CheckConnection();

                // Repopulate the project and condition list for each database.
                databaseInfo.OnLine = SelectOstObject(databaseInfo.Path);
            }
            Tools.RestoreCursor(waitCursorSetting);
        }

        /// <summary>
        /// Checks typed entries in the value column before they are committed. Setting e.Cancel
        /// keeps the user in the cell.
        /// </summary>
        private void ConditionMappingDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == VariableValue.Index)
            {
                // Only validate explicit user entries - Not values calculated from other cells
                string entryStr = e.FormattedValue.ToString();
                // An empty entry is allowed. ConditionMappingVariableValueChanged replaces it with
                // the default.
                if (entryStr.Length > 0)
                {
                    DataGridViewRow row = ConditionMappingDataGridView.Rows[e.RowIndex];
                    var variableName = row.Cells[VariableName.Index].Value.ToString();
                    string varNameLast = variableName.Substring((variableName.Length - 1));
                    if (varNameLast == "?")
                    {
                        bool ok = false;
                        // Accepted yes/no entries are any text starting with y or n (in either
                        // case), or 0 or 1 written with up to three zero decimals. For example,
                        // "Yes", "n" and "1.00" pass, while "2" and "0.5" are rejected.
                        if (String.Compare(entryStr.Substring(0, 1), "n", true) == 0 ||
                            String.Compare(entryStr.Substring(0, 1), "y", true) == 0 ||
                            entryStr == "1" || entryStr == "0" || entryStr == "1.0" || entryStr == "0.0" ||
                            entryStr == "1.00" || entryStr == "0.00" || entryStr == "1.000" || entryStr == "0.000")
                        {
                            ok = true;
                        }
                        if (!ok)
                        {
                            MessageBox.Show(@"The value entered was not valid for a Yes/No variable:" + System.Environment.NewLine +
                                            @"   '" + entryStr + @"'" + System.Environment.NewLine +
                                            @"For 'Yes' enter y or 1." + System.Environment.NewLine +
                                            @"For 'No' enter n or 0.", @"Invalid Yes/No Value");
                            e.Cancel = true;
                        }
                    }
                    else if (!Tools.IsDecimal(entryStr))
                    {
                        MessageBox.Show(@"The value entered not a valid numeric value:" + System.Environment.NewLine +
                                        @"   '" + entryStr + @"'",
                                        @"Invalid Numeric Value");
                        e.Cancel = true;
                    }
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tools.DisplayWaitCursor();
            // Application.Exit raises the closing events of open forms, so pending mappings,
            // settings and the tree are still saved.
            Application.Exit();
        }

        /// <summary>
        /// Pending mapping edits are dealt with first. The layout, grid settings and project status
        /// filter are then saved, before FormClosed saves the tree.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveMappingChange();
            // Save the application settings
            OstSettings settings = new OstSettings();
            settings.SetWindowSetting(this);
            settings.SetSplitContainerSetting(MainSplitContainer);
            settings.SetSplitContainerSetting(OstSplitContainer);
            settings.SetGridSetting(ConditionPropertiesDataGridView);
            settings.SetGridSetting(ConditionMappingDataGridView);
            settings.SetNameFilterSetting(m_ProjectStatusFilter);
        }

        /// <summary>
        /// Lets the user drag a property's name or value from the properties grid onto the mapping
        /// grid's property column.
        /// </summary>
        private void ConditionPropertiesDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = ConditionPropertiesDataGridView.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    if (hit.ColumnIndex == propName.Index || hit.ColumnIndex == propValue.Index)
                    {
                        ConditionPropertiesDataGridView.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Selected = true;
                        ConditionPropertiesDataGridView.Refresh();
                        // Pumps messages so that the selected cell is painted before the modal
                        // drag loop starts.
                        Application.DoEvents();

                        Object obj = ConditionPropertiesDataGridView.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Value;
                        if (obj != null)
                        {
                            string value = obj.ToString();
                            if (value.Length > 0)
                            {
                                // Empty cells start no drag. The text is offered for copying only.
                                ConditionPropertiesDataGridView.DoDragDrop(value, DragDropEffects.Copy);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drop coordinates are in screen space, so they are converted to grid coordinates before
        /// hit-testing.
        /// </summary>
        private void ConditionMappingDataGridView_DragOver(object sender, DragEventArgs e)
        {
            Point clientPoint = new Point(e.X, e.Y);
            Point targetPoint = ConditionMappingDataGridView.PointToClient(clientPoint);
            DataGridView.HitTestInfo hit = ConditionMappingDataGridView.HitTest(targetPoint.X, targetPoint.Y);

            if (hit.RowIndex >= 0 && hit.ColumnIndex == PropertyName.Index)
            {
                DataGridViewRow row = ConditionMappingDataGridView.Rows[hit.RowIndex];
                var variableName = row.Cells[VariableName.Index].Value.ToString();
                string varNameLast = variableName.Substring((variableName.Length - 1));
                if (varNameLast != "?")
                {
                    string dragData = e.Data.GetData(typeof(string)) as string;
                    var nameCol = (DataGridViewComboBoxColumn)ConditionMappingDataGridView.Columns[PropertyName.Index];
                    int pos = nameCol.Items.IndexOf(dragData);
                    // A drop is accepted only on the property column of a row that is not a yes/no
                    // variable, and only when the dragged text is one of the property names. A
                    // dragged value such as "12.5" is refused unless it matches a name.
                    if (pos >= 0)
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
                }
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Drops arrive only where DragOver allowed a copy. Setting the cell raises
        /// CellValueChanged, which marks the mapping dirty and fills the property's value and unit.
        /// </summary>
        private void ConditionMappingDataGridView_DragDrop(object sender, DragEventArgs e)
        {
            Point clientPoint = new Point(e.X, e.Y);
            Point targetPoint = ConditionMappingDataGridView.PointToClient(clientPoint);
            DataGridView.HitTestInfo hit = ConditionMappingDataGridView.HitTest(targetPoint.X, targetPoint.Y);

            string dragData = e.Data.GetData(typeof(string)) as string;
            if (hit.RowIndex >= 0 && hit.ColumnIndex == PropertyName.Index)
            {
                var nameCol = (DataGridViewComboBoxColumn)ConditionMappingDataGridView.Columns[PropertyName.Index];
                int pos = nameCol.Items.IndexOf(dragData);
                if (pos >= 0)
                {
                    ConditionMappingDataGridView.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Value = dragData;
                }
            }
        }

        /// <summary>
        /// The list is refreshed first, so the dialog shows statuses added since start-up.
        /// Cancelling leaves the current filter unchanged.
        /// </summary>
        private void viewProjectFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshDatabaseStatusList();  // Update the filter list.
            DisplayFilterForm df = new DisplayFilterForm(m_ProjectStatusFilter);
            // When the users clicks OK, get the newly selected filter and apply it.
            if (df.ShowDialog(this) == DialogResult.OK)
            {
                m_ProjectStatusFilter = df.ProjectStatusFilter;
                ApplyProjectStatusFilter();
            }
        }

        /// <summary>
        /// Refresh the status filter values for each database
        /// </summary>
        private void RefreshDatabaseStatusList()
        {
            // Adds every status found on loaded projects and, for on-line databases, every status
            // defined in the database, each as shown. Statuses already present keep their setting.
            foreach (KeyValuePair<string, DatabaseInfo> kvp in m_databaseRoot.Databases)
            {
                DatabaseInfo database = kvp.Value;
                foreach (KeyValuePair<int, ProjectInfo> kvp2 in database.Projects)
                {
                    ProjectInfo project = kvp2.Value;
                    if (!m_ProjectStatusFilter.ContainsKey(project.Status))
                    {
                        m_ProjectStatusFilter.Add(project.Status, true);
                    }
                }

                if (database.OnLine)
                {
                    OstProjectStatusAccessor ostProjectStatusAccessor = new OstProjectStatusAccessor();
                    List<string> statuses = ostProjectStatusAccessor.GetStatusNames(database.Path);
                    foreach (string status in statuses)
                    {
                        if (!m_ProjectStatusFilter.ContainsKey(status))
                        {
                            m_ProjectStatusFilter.Add(status, true);
                        }
                    }
                    if (!m_ProjectStatusFilter.ContainsKey(""))
                    {
                        // The empty status is always offered for on-line databases, so projects
                        // without a status can be filtered too.
                        m_ProjectStatusFilter.Add("", true);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the filter to each project. Painting is paused per database while its project
        /// nodes change.
        /// </summary>
        private void ApplyProjectStatusFilter()
        {
            foreach (KeyValuePair<string, DatabaseInfo> dbKvp in m_databaseRoot.Databases)
            {
                ConditionTreeView.BeginUpdate();
                DatabaseInfo database = dbKvp.Value;
                OstProjectAccessor projectAccessor = new OstProjectAccessor();
                foreach (KeyValuePair<int, ProjectInfo> kvp2 in database.Projects)
                {
                    ProjectInfo project = kvp2.Value;
                    project.ApplyFilter(m_ProjectStatusFilter);
                }
                ConditionTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Modal settings dialog. Nothing on this form is refreshed when it closes.
        /// </summary>
        private void editSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditSettingsForm esf = new EditSettingsForm();
            esf.ShowDialog(this);
        }

        /// <summary>
        /// Save changes if the user modifies any grid values.
        /// </summary>
        private void SaveMappingChange()
        {
            // Asks whether to keep pending mapping edits: Yes stores them and No rolls them back,
            // and both clear the dirty state. The wording names an assembly or an item based on
            // the recorded assignment.
            if (m_bMappingChanged)
            {
                string assembly = "Item";
                if (m_MappingAssignmentChanged != null)
                {
                    if (m_MappingAssignmentChanged.IsAssembly())
                    {
                        assembly = "Assembly";
                    }
                }
                else
                {
                    Tools.AssertLog(false, "MainForm.SaveMappingChange: AssignmentInfo object is null");
                }
                DialogResult answer = MessageBox.Show("Do you want to save the changes you have made to the " +
                    assembly + " mapping?" + System.Environment.NewLine + System.Environment.NewLine +
                    "Click 'Yes' to save your changes." + System.Environment.NewLine +
                    "Click 'No' to cancel your changes.", @"Save Changes?", MessageBoxButtons.YesNo);
                if (answer == DialogResult.Yes)
                {
                    StoreMappingRows();
                }
                else
                {
                    ClearMappingRows();
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menus, toolbar, status bar, split panels, tree and both grids, and wires all
        /// event handlers. The mapping grid's columns are added in the order that every Rows.Add
        /// call fills: variable name, value, unit, property name, property value, property unit,
        /// factor, conversion unit. The toolbar's ClickThrough set here is overridden later by
        /// InitializeControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.MenuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.FileOpenMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.openAnOstAccessDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.openAnOstSqlDatabaseToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.refreshProjectToolStripMenuItem = new ToolStripMenuItem();
            this.viewProjectFilterToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new ToolStripMenuItem();
            this.StatusStrip1 = new StatusStrip();
            this.OstDatabaseToolStripStatusLabel = new ToolStripStatusLabel();
            this.EstimatingDatabaseToolStripStatusLabel = new ToolStripStatusLabel();
            this.toolTip1 = new ToolTip(this.components);
            this.OstSplitContainer = new SplitContainer();
            this.ConditionTreeView = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.ConditionNameTextBox = new TextBox();
            this.ConditionPropertiesDataGridView = new DataGridView();
            this.propName = new DataGridViewTextBoxColumn();
            this.propValue = new DataGridViewTextBoxColumn();
            this.propUnit = new DataGridViewTextBoxColumn();
            this.MainSplitContainer = new SplitContainer();
            this.ItemOrAssemblyTextBox = new TextBox();
            this.ConditionMappingDataGridView = new DataGridView();
            this.VariableName = new DataGridViewTextBoxColumn();
            this.VariableValue = new DataGridViewTextBoxColumn();
            this.VariableUnit = new DataGridViewTextBoxColumn();
            this.PropertyName = new DataGridViewComboBoxColumn();
            this.PropertyValue = new DataGridViewTextBoxColumn();
            this.PropertyUnit = new DataGridViewTextBoxColumn();
            this.ConversionFactor = new DataGridViewTextBoxColumn();
            this.ConversionUnit = new DataGridViewTextBoxColumn();
            this.SaveMappingButton = new Button();
            this.CancelMappingChangesButton = new Button();
            this.toolStrip1 = new ToolStripEx();
            this.SelectHilightedConditionStripButton = new ToolStripButton();
            this.AssignItemToolStripButton = new ToolStripButton();
            this.AssignAssemblyToolStripButton = new ToolStripButton();
            this.CreateEstimateToolStripButton = new ToolStripButton();
            this.ExistingEstimateToolStripButton = new ToolStripButton();
            this.HelpToolStripButton = new ToolStripButton();
            this.MenuStrip1.SuspendLayout();
            this.StatusStrip1.SuspendLayout();
            this.OstSplitContainer.Panel1.SuspendLayout();
            this.OstSplitContainer.Panel2.SuspendLayout();
            this.OstSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionPropertiesDataGridView)).BeginInit();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionMappingDataGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MenuStrip1.Location = new Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new Size(792, 24);
            this.MenuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.FileOpenMenuItem,
            this.toolStripSeparator3,
            this.openAnOstAccessDatabaseToolStripMenuItem,
            this.openAnOstSqlDatabaseToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem1,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // FileOpenMenuItem
            // 
            this.FileOpenMenuItem.Name = "FileOpenMenuItem";
            this.FileOpenMenuItem.Size = new Size(245, 22);
            this.FileOpenMenuItem.Text = "Open an estimating database...";
            this.FileOpenMenuItem.Click += new EventHandler(this.FileOpenMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(242, 6);
            // 
            // openAnOstAccessDatabaseToolStripMenuItem
            // 
            this.openAnOstAccessDatabaseToolStripMenuItem.Name = "openAnOstAccessDatabaseToolStripMenuItem";
            this.openAnOstAccessDatabaseToolStripMenuItem.Size = new Size(245, 22);
            this.openAnOstAccessDatabaseToolStripMenuItem.Text = "Open an OST Access database...";
            this.openAnOstAccessDatabaseToolStripMenuItem.Click += new EventHandler(this.openAnOstAccessDatabaseToolStripMenuItem_Click);
            // 
            // openAnOstSqlDatabaseToolStripMenuItem
            // 
            this.openAnOstSqlDatabaseToolStripMenuItem.Name = "openAnOstSqlDatabaseToolStripMenuItem";
            this.openAnOstSqlDatabaseToolStripMenuItem.Size = new Size(245, 22);
            this.openAnOstSqlDatabaseToolStripMenuItem.Text = "Open an OST SQL database...";
            this.openAnOstSqlDatabaseToolStripMenuItem.Click += new EventHandler(this.openAnOstSqlDatabaseToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(242, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(245, 22);
            this.toolStripMenuItem1.Text = "Settings...";
            this.toolStripMenuItem1.Click += new EventHandler(this.editSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(242, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(245, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.refreshProjectToolStripMenuItem,
            this.viewProjectFilterToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // refreshProjectToolStripMenuItem
            // 
            this.refreshProjectToolStripMenuItem.Name = "refreshProjectToolStripMenuItem";
            this.refreshProjectToolStripMenuItem.Size = new Size(156, 22);
            this.refreshProjectToolStripMenuItem.Text = "Refresh";
            this.refreshProjectToolStripMenuItem.Click += new EventHandler(this.refreshProjectToolStripMenuItem_Click);
            // 
            // viewProjectFilterToolStripMenuItem
            // 
            this.viewProjectFilterToolStripMenuItem.Name = "viewProjectFilterToolStripMenuItem";
            this.viewProjectFilterToolStripMenuItem.Size = new Size(156, 22);
            this.viewProjectFilterToolStripMenuItem.Text = "Project filter...";
            this.viewProjectFilterToolStripMenuItem.Click += new EventHandler(this.viewProjectFilterToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.helpContentsToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Size = new Size(141, 22);
            this.helpContentsToolStripMenuItem.Text = "Contents...";
            this.helpContentsToolStripMenuItem.Click += new EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new ToolStripItem[] {
            this.OstDatabaseToolStripStatusLabel,
            this.EstimatingDatabaseToolStripStatusLabel});
            this.StatusStrip1.Location = new Point(0, 547);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.ShowItemToolTips = true;
            this.StatusStrip1.Size = new Size(792, 22);
            this.StatusStrip1.TabIndex = 2;
            this.StatusStrip1.Text = "StatusStrip1";
            // 
            // OstDatabaseToolStripStatusLabel
            // 
            this.OstDatabaseToolStripStatusLabel.Margin = new Padding(0, 3, 10, 2);
            this.OstDatabaseToolStripStatusLabel.Name = "OstDatabaseToolStripStatusLabel";
            this.OstDatabaseToolStripStatusLabel.Size = new Size(123, 17);
            this.OstDatabaseToolStripStatusLabel.Text = "OST Database: <none>";
            // 
            // EstimatingDatabaseToolStripStatusLabel
            // 
            this.EstimatingDatabaseToolStripStatusLabel.Name = "EstimatingDatabaseToolStripStatusLabel";
            this.EstimatingDatabaseToolStripStatusLabel.Size = new Size(152, 17);
            this.EstimatingDatabaseToolStripStatusLabel.Text = "Estimating Database: <none>";
            // 
            // OstSplitContainer
            // 
            this.OstSplitContainer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.OstSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.OstSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.OstSplitContainer.Location = new Point(0, 0);
            this.OstSplitContainer.Name = "OstSplitContainer";
            // 
            // OstSplitContainer.Panel1
            // 
            this.OstSplitContainer.Panel1.Controls.Add(this.ConditionTreeView);
            // 
            // OstSplitContainer.Panel2
            // 
            this.OstSplitContainer.Panel2.Controls.Add(this.ConditionNameTextBox);
            this.OstSplitContainer.Panel2.Controls.Add(this.ConditionPropertiesDataGridView);
            this.OstSplitContainer.Size = new Size(794, 220);
            this.OstSplitContainer.SplitterDistance = 342;
            this.OstSplitContainer.TabIndex = 0;
            // 
            // ConditionTreeView
            // 
            this.ConditionTreeView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ConditionTreeView.BackColor = SystemColors.Window;
            this.ConditionTreeView.ImageIndex = 0;
            this.ConditionTreeView.ImageList = this.imageList1;
            this.ConditionTreeView.Location = new Point(4, 3);
            this.ConditionTreeView.Name = "ConditionTreeView";
            this.ConditionTreeView.SelectedImageIndex = 0;
            this.ConditionTreeView.Size = new Size(336, 216);
            this.ConditionTreeView.TabIndex = 0;
            this.ConditionTreeView.AfterSelect += new TreeViewEventHandler(this.ConditionTreeView_AfterSelect);
            this.ConditionTreeView.KeyDown += new KeyEventHandler(this.ConditionTreeView_KeyDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "OstDatabaseTreeViewImage.png");
            this.imageList1.Images.SetKeyName(1, "ProjectTreeViewImage.png");
            this.imageList1.Images.SetKeyName(2, "ConditionTreeViewImage.png");
            this.imageList1.Images.SetKeyName(3, "ItemTreeViewImage.png");
            this.imageList1.Images.SetKeyName(4, "AssemblyTreeViewImage.png");
            this.imageList1.Images.SetKeyName(5, "OstOffLineDatabaseTreeViewImage.png");
            this.imageList1.Images.SetKeyName(6, "ConditionTypeTreeViewImage.png");
            this.imageList1.Images.SetKeyName(7, "Selected");
            this.imageList1.Images.SetKeyName(8, "MasterConditionListTreeViewImage.png");
            // 
            // ConditionNameTextBox
            // 
            this.ConditionNameTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ConditionNameTextBox.Location = new Point(4, 3);
            this.ConditionNameTextBox.Name = "ConditionNameTextBox";
            this.ConditionNameTextBox.ReadOnly = true;
            this.ConditionNameTextBox.Size = new Size(436, 20);
            this.ConditionNameTextBox.TabIndex = 0;
            this.ConditionNameTextBox.TabStop = false;
            // 
            // ConditionPropertiesDataGridView
            // 
            this.ConditionPropertiesDataGridView.AllowUserToAddRows = false;
            this.ConditionPropertiesDataGridView.AllowUserToDeleteRows = false;
            this.ConditionPropertiesDataGridView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ConditionPropertiesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ConditionPropertiesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ConditionPropertiesDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.propName,
            this.propValue,
            this.propUnit});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.ConditionPropertiesDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.ConditionPropertiesDataGridView.Location = new Point(3, 29);
            this.ConditionPropertiesDataGridView.MultiSelect = false;
            this.ConditionPropertiesDataGridView.Name = "ConditionPropertiesDataGridView";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.ConditionPropertiesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ConditionPropertiesDataGridView.RowHeadersWidth = 20;
            this.ConditionPropertiesDataGridView.Size = new Size(437, 186);
            this.ConditionPropertiesDataGridView.TabIndex = 1;
            this.ConditionPropertiesDataGridView.TabStop = false;
            this.ConditionPropertiesDataGridView.MouseDown += new MouseEventHandler(this.ConditionPropertiesDataGridView_MouseDown);
            // 
            // propName
            // 
            this.propName.FillWeight = 180F;
            this.propName.HeaderText = "Property";
            this.propName.MinimumWidth = 50;
            this.propName.Name = "propName";
            this.propName.ReadOnly = true;
            this.propName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.propName.Width = 200;
            // 
            // propValue
            // 
            this.propValue.HeaderText = "Value";
            this.propValue.MinimumWidth = 50;
            this.propValue.Name = "propValue";
            this.propValue.ReadOnly = true;
            this.propValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // propUnit
            // 
            this.propUnit.HeaderText = "Unit";
            this.propUnit.MinimumWidth = 20;
            this.propUnit.Name = "propUnit";
            this.propUnit.ReadOnly = true;
            this.propUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.propUnit.Width = 40;
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.MainSplitContainer.BorderStyle = BorderStyle.FixedSingle;
            this.MainSplitContainer.FixedPanel = FixedPanel.Panel1;
            this.MainSplitContainer.Location = new Point(0, 52);
            this.MainSplitContainer.Name = "MainSplitContainer";
            this.MainSplitContainer.Orientation = Orientation.Horizontal;
            // 
            // MainSplitContainer.Panel1
            // 
            this.MainSplitContainer.Panel1.Controls.Add(this.OstSplitContainer);
            // 
            // MainSplitContainer.Panel2
            // 
            this.MainSplitContainer.Panel2.Controls.Add(this.ItemOrAssemblyTextBox);
            this.MainSplitContainer.Panel2.Controls.Add(this.ConditionMappingDataGridView);
            this.MainSplitContainer.Panel2.Controls.Add(this.SaveMappingButton);
            this.MainSplitContainer.Panel2.Controls.Add(this.CancelMappingChangesButton);
            this.MainSplitContainer.Size = new Size(792, 495);
            this.MainSplitContainer.SplitterDistance = 221;
            this.MainSplitContainer.TabIndex = 4;
            // 
            // ItemOrAssemblyTextBox
            // 
            this.ItemOrAssemblyTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ItemOrAssemblyTextBox.Location = new Point(3, 3);
            this.ItemOrAssemblyTextBox.Name = "ItemOrAssemblyTextBox";
            this.ItemOrAssemblyTextBox.ReadOnly = true;
            this.ItemOrAssemblyTextBox.Size = new Size(784, 20);
            this.ItemOrAssemblyTextBox.TabIndex = 0;
            this.ItemOrAssemblyTextBox.TabStop = false;
            // 
            // ConditionMappingDataGridView
            // 
            this.ConditionMappingDataGridView.AllowDrop = true;
            this.ConditionMappingDataGridView.AllowUserToAddRows = false;
            this.ConditionMappingDataGridView.AllowUserToDeleteRows = false;
            this.ConditionMappingDataGridView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.ConditionMappingDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.ConditionMappingDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ConditionMappingDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.VariableName,
            this.VariableValue,
            this.VariableUnit,
            this.PropertyName,
            this.PropertyValue,
            this.PropertyUnit,
            this.ConversionFactor,
            this.ConversionUnit});
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.ConditionMappingDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
            this.ConditionMappingDataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            this.ConditionMappingDataGridView.Location = new Point(4, 29);
            this.ConditionMappingDataGridView.MultiSelect = false;
            this.ConditionMappingDataGridView.Name = "ConditionMappingDataGridView";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.ConditionMappingDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.ConditionMappingDataGridView.RowHeadersWidth = 20;
            this.ConditionMappingDataGridView.Size = new Size(783, 207);
            this.ConditionMappingDataGridView.TabIndex = 1;
            this.ConditionMappingDataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.ConditionMappingDataGridView_CellValueChanged);
            this.ConditionMappingDataGridView.DragOver += new DragEventHandler(this.ConditionMappingDataGridView_DragOver);
            this.ConditionMappingDataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(this.ConditionMappingDataGridView_CellValidating);
            this.ConditionMappingDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.ConditionMappingDataGridView_CellEndEdit);
            this.ConditionMappingDataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.ConditionMappingDataGridView_EditingControlShowing);
            this.ConditionMappingDataGridView.DragDrop += new DragEventHandler(this.ConditionMappingDataGridView_DragDrop);
            // 
            // VariableName
            // 
            this.VariableName.HeaderText = "Estimating Variable";
            this.VariableName.Name = "VariableName";
            this.VariableName.ReadOnly = true;
            this.VariableName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.VariableName.Width = 150;
            // 
            // VariableValue
            // 
            this.VariableValue.HeaderText = "Value";
            this.VariableValue.Name = "VariableValue";
            this.VariableValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // VariableUnit
            // 
            this.VariableUnit.HeaderText = "Unit";
            this.VariableUnit.Name = "VariableUnit";
            this.VariableUnit.ReadOnly = true;
            this.VariableUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.VariableUnit.Width = 40;
            // 
            // PropertyName
            // 
            this.PropertyName.AutoComplete = false;
            this.PropertyName.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.PropertyName.HeaderText = "Condition Property";
            this.PropertyName.Name = "PropertyName";
            this.PropertyName.Resizable = DataGridViewTriState.True;
            this.PropertyName.Width = 150;
            // 
            // PropertyValue
            // 
            this.PropertyValue.HeaderText = "Value";
            this.PropertyValue.Name = "PropertyValue";
            this.PropertyValue.ReadOnly = true;
            this.PropertyValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PropertyUnit
            // 
            this.PropertyUnit.HeaderText = "Unit";
            this.PropertyUnit.Name = "PropertyUnit";
            this.PropertyUnit.ReadOnly = true;
            this.PropertyUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PropertyUnit.Width = 40;
            // 
            // ConversionFactor
            // 
            this.ConversionFactor.HeaderText = "Conversion Factor";
            this.ConversionFactor.Name = "ConversionFactor";
            this.ConversionFactor.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ConversionFactor.Width = 70;
            // 
            // ConversionUnit
            // 
            this.ConversionUnit.HeaderText = "Unit";
            this.ConversionUnit.Name = "ConversionUnit";
            this.ConversionUnit.ReadOnly = true;
            this.ConversionUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ConversionUnit.Width = 70;
            // 
            // SaveMappingButton
            // 
            this.SaveMappingButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.SaveMappingButton.Location = new Point(601, 242);
            this.SaveMappingButton.Name = "SaveMappingButton";
            this.SaveMappingButton.Size = new Size(90, 23);
            this.SaveMappingButton.TabIndex = 2;
            this.SaveMappingButton.Text = "Save";
            this.SaveMappingButton.UseVisualStyleBackColor = true;
            this.SaveMappingButton.Click += new EventHandler(this.SaveMappingButton_Click);
            // 
            // CancelMappingChangesButton
            // 
            this.CancelMappingChangesButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.CancelMappingChangesButton.Location = new Point(697, 242);
            this.CancelMappingChangesButton.Name = "CancelMappingChangesButton";
            this.CancelMappingChangesButton.Size = new Size(90, 23);
            this.CancelMappingChangesButton.TabIndex = 3;
            this.CancelMappingChangesButton.Text = "Cancel";
            this.CancelMappingChangesButton.UseVisualStyleBackColor = true;
            this.CancelMappingChangesButton.Click += new EventHandler(this.CancelMappingChangesButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ClickThrough = false;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.SelectHilightedConditionStripButton,
            this.AssignItemToolStripButton,
            this.AssignAssemblyToolStripButton,
            this.CreateEstimateToolStripButton,
            this.ExistingEstimateToolStripButton,
            this.HelpToolStripButton});
            this.toolStrip1.Location = new Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(792, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SelectHilightedConditionStripButton
            // 
            this.SelectHilightedConditionStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.SelectHilightedConditionStripButton.Image = global::OstIntegrator.Properties.Resources.SelectHighlightedToolBarImage;
            this.SelectHilightedConditionStripButton.ImageTransparentColor = Color.Magenta;
            this.SelectHilightedConditionStripButton.Name = "SelectHilightedConditionStripButton";
            this.SelectHilightedConditionStripButton.Size = new Size(23, 22);
            this.SelectHilightedConditionStripButton.Text = "Select object highlighted in OST";
            this.SelectHilightedConditionStripButton.Click += new EventHandler(this.SelectHilightedConditionStripButton_Click);
            // 
            // AssignItemToolStripButton
            // 
            this.AssignItemToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.AssignItemToolStripButton.Image = global::OstIntegrator.Properties.Resources.ItemToolBarImage;
            this.AssignItemToolStripButton.ImageTransparentColor = Color.Magenta;
            this.AssignItemToolStripButton.Name = "AssignItemToolStripButton";
            this.AssignItemToolStripButton.RightToLeftAutoMirrorImage = true;
            this.AssignItemToolStripButton.Size = new Size(23, 22);
            this.AssignItemToolStripButton.ToolTipText = "Assign Item";
            this.AssignItemToolStripButton.Click += new EventHandler(this.AssignItemToolStripButton_Click);
            // 
            // AssignAssemblyToolStripButton
            // 
            this.AssignAssemblyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.AssignAssemblyToolStripButton.Image = global::OstIntegrator.Properties.Resources.AssemblyToolBarImage;
            this.AssignAssemblyToolStripButton.ImageTransparentColor = Color.Magenta;
            this.AssignAssemblyToolStripButton.Name = "AssignAssemblyToolStripButton";
            this.AssignAssemblyToolStripButton.Size = new Size(23, 22);
            this.AssignAssemblyToolStripButton.Text = "toolStripButton1";
            this.AssignAssemblyToolStripButton.ToolTipText = "Assign Assembly";
            this.AssignAssemblyToolStripButton.Click += new EventHandler(this.AssignAssemblyToolStripButton_Click);
            // 
            // CreateEstimateToolStripButton
            // 
            this.CreateEstimateToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.CreateEstimateToolStripButton.Image = global::OstIntegrator.Properties.Resources.NewEstimateToolBarImage;
            this.CreateEstimateToolStripButton.ImageTransparentColor = Color.Magenta;
            this.CreateEstimateToolStripButton.Name = "CreateEstimateToolStripButton";
            this.CreateEstimateToolStripButton.Size = new Size(23, 22);
            this.CreateEstimateToolStripButton.Text = "Takeoff to a new estimate";
            this.CreateEstimateToolStripButton.Click += new EventHandler(this.CreateEstimateToolStripButton_Click);
            // 
            // ExistingEstimateToolStripButton
            // 
            this.ExistingEstimateToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ExistingEstimateToolStripButton.Image = global::OstIntegrator.Properties.Resources.ExistingEstimateToolBarImage;
            this.ExistingEstimateToolStripButton.ImageTransparentColor = Color.Magenta;
            this.ExistingEstimateToolStripButton.Name = "ExistingEstimateToolStripButton";
            this.ExistingEstimateToolStripButton.Size = new Size(23, 22);
            this.ExistingEstimateToolStripButton.Text = "Takeoff to an existing estimate";
            this.ExistingEstimateToolStripButton.Click += new EventHandler(this.ExistingEstimateToolStripButton_Click);
            // 
            // HelpToolStripButton
            // 
            this.HelpToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.HelpToolStripButton.Image = global::OstIntegrator.Properties.Resources.HelpToolBarImage;
            this.HelpToolStripButton.ImageTransparentColor = Color.Magenta;
            this.HelpToolStripButton.Name = "HelpToolStripButton";
            this.HelpToolStripButton.Size = new Size(23, 22);
            this.HelpToolStripButton.Text = "Help";
            this.HelpToolStripButton.Click += new EventHandler(this.HelpToolStripButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 569);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.MainSplitContainer);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.MenuStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MenuStrip1;
            this.MinimumSize = new Size(400, 400);
            this.Name = "MainForm";
            this.Text = "Northwind Estimating 'On-Screen Takeoff' Integrator";
            this.Load += new EventHandler(this.MainForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.HelpRequested += new HelpEventHandler(this.MainForm_HelpRequested);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.OstSplitContainer.Panel1.ResumeLayout(false);
            this.OstSplitContainer.Panel2.ResumeLayout(false);
            this.OstSplitContainer.Panel2.PerformLayout();
            this.OstSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConditionPropertiesDataGridView)).EndInit();
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            this.MainSplitContainer.Panel2.PerformLayout();
            this.MainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConditionMappingDataGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Holds the tooltip and image list so that Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip MenuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private StatusStrip StatusStrip1;
        private ToolStripStatusLabel OstDatabaseToolStripStatusLabel;
        private ToolStripMenuItem FileOpenMenuItem;
        private ToolTip toolTip1;
        private SplitContainer OstSplitContainer;
        /// <summary>
        /// Every node's Tag is an InfoNode from the database-project-condition-assignment model.
        /// Handlers switch on its concrete type.
        /// </summary>
        private TreeView ConditionTreeView;
        private SplitContainer MainSplitContainer;
        private DataGridView ConditionPropertiesDataGridView;
        private Button SaveMappingButton;
        private Button CancelMappingChangesButton;
        private DataGridView ConditionMappingDataGridView;
        private ToolStripStatusLabel EstimatingDatabaseToolStripStatusLabel;
        private TextBox ItemOrAssemblyTextBox;
        private TextBox ConditionNameTextBox;
        /// <summary>
        /// The names in this column become the mapping grid's property choices and are what
        /// drag-and-drop copies.
        /// </summary>
        private DataGridViewTextBoxColumn propName;
        private DataGridViewTextBoxColumn propValue;
        private DataGridViewTextBoxColumn propUnit;
        private ImageList imageList1;
        private ToolStripMenuItem openAnOstAccessDatabaseToolStripMenuItem;
        /// <summary>
        /// ToolStripEx adds the ClickThrough option that InitializeControls turns on.
        /// </summary>
        private ToolStripEx toolStrip1;
        private ToolStripButton AssignItemToolStripButton;
        private ToolStripButton AssignAssemblyToolStripButton;
        private ToolStripButton SelectHilightedConditionStripButton;
        private ToolStripButton CreateEstimateToolStripButton;
        private ToolStripMenuItem helpContentsToolStripMenuItem;
        private ToolStripButton ExistingEstimateToolStripButton;
        private ToolStripButton HelpToolStripButton;
        private ToolStripMenuItem openAnOstSqlDatabaseToolStripMenuItem;
        private ToolStripMenuItem refreshProjectToolStripMenuItem;
        private DataGridViewTextBoxColumn VariableName;
        /// <summary>
        /// Each variable row's cell Tag holds its default, minimum and maximum. Bold text marks
        /// user input and italic blue marks a default or derived value.
        /// </summary>
        private DataGridViewTextBoxColumn VariableValue;
        private DataGridViewTextBoxColumn VariableUnit;
        /// <summary>
        /// Its items are rebuilt for each condition by PrepareConditionMappingGrid.
        /// </summary>
        private DataGridViewComboBoxColumn PropertyName;
        private DataGridViewTextBoxColumn PropertyValue;
        private DataGridViewTextBoxColumn PropertyUnit;
        private DataGridViewTextBoxColumn ConversionFactor;
        /// <summary>
        /// Each cell's Tag holds the invert flag for its row's conversion factor.
        /// </summary>
        private DataGridViewTextBoxColumn ConversionUnit;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewProjectFilterToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
    }
}
