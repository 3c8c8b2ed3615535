/*
 * Models the tree of database and project entries behind a WinForms TreeView, with each entry
 * holding its TreeNode and a Parent link. InfoNode supplies shared behaviour: walking Parent links
 * to the owning DatabaseInfo and from there to DatabasesRoot for the form and tree, enabling
 * context-menu items by online state, and the expand and collapse handlers. DatabaseInfo builds
 * its node and menu and probes its connection in its constructor. It also reads MeasureBase
 * lazily, owns its projects keyed by UID and a map of condition types, and writes these to and
 * reads them from an XML element. Online state flows downward, so setting it on a database sets it
 * on each of its projects.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Sage.Configuration;
using Sage.EstUserAccountControl;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace OstIntegrator
{
    /// <summary>
    /// Base class for tree entries. GetTreeView and GetMainForm only work while a DatabaseInfo with
    /// a Root is reachable from this entry through Parent.
    /// </summary>
    public abstract class InfoNode
    {
        /// <summary>
        /// Starts online; for a database, the constructor's connection check overwrites this value.
        /// </summary>
        bool m_onLine = true;
        public InfoNode()
        {
            Parent = null;
            Node = null;
        }
        public virtual void Clear()
        {}
        public virtual int ImageIndex()
        {
            return 0;
        }
        public virtual string Text()
        {
            return "";
        }
        public virtual string ToolTip()
        {
            return "";
        }
        public InfoNode Parent { get; set; }
        public TreeNode Node { get; set; }
        public string SortKey { get; set; }
        /// <summary>
        /// Setting this value enables or disables each context-menu item except those whose text
        /// begins with "&amp;Remove", so an offline entry can still be removed. Text is compared on
        /// its first 7 characters, the length of "&amp;Remove".
        /// </summary>
        public virtual bool OnLine
        {
            get
            {
                return m_onLine;
            }
            set
            {
                m_onLine = value;
                m_onLine = value;
                if (Node != null && Node.ContextMenu != null)
                {
                    foreach (MenuItem mi in Node.ContextMenu.MenuItems)
                    {
                        string t = mi.Text;
                        if (t.Length > 7) { t = t.Substring(0, 7); }
                        if (t != "&Remove")
                        {
                            mi.Enabled = value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Finds the nearest DatabaseInfo up the Parent chain and returns its MeasureBase, which
        /// may trigger a database read. An entry with no database above it yields 0.
        /// </summary>
        public virtual int GetMeasureBase()
        {
            InfoNode infoNode = FindType(typeof(DatabaseInfo));
            DatabaseInfo dbInfo = infoNode as DatabaseInfo;
            if (dbInfo == null) { return 0; }
            return dbInfo.MeasureBase;
        }
        /// <summary>
        /// Selecting the node first makes it the visible target of the action. SuspendLayout and
        /// ResumeLayout bracket the expand so the tree is laid out once.
        /// </summary>
        public void MenuItem_ExpandNode_Click(Object sender, EventArgs e)
        {
            GetTreeView().SuspendLayout();
            GetTreeView().SelectedNode = Node;
            Tools.ExpandAll(Node);
            Node.EnsureVisible();
            GetTreeView().ResumeLayout();
        }
        public void MenuItem_CollapseNode_Click(Object sender, EventArgs e)
        {
            GetTreeView().SuspendLayout();
            GetTreeView().SelectedNode = Node;
            Tools.CollapseAll(Node);
            Node.EnsureVisible();
            GetTreeView().ResumeLayout();
        }
        /// <summary>
        /// Expands the whole tree, then scrolls so that this node stays in view.
        /// </summary>
        public void MenuItem_ExpandAll_Click(Object sender, EventArgs e)
        {
            GetTreeView().SuspendLayout();
            GetTreeView().SelectedNode = Node;
            GetTreeView().ExpandAll();
            Node.EnsureVisible();
            GetTreeView().ResumeLayout();
        }
        /// <summary>
        /// Collapses the whole tree; unlike the other handlers, this one does not call
        /// EnsureVisible.
        /// </summary>
        public void MenuItem_CollapseAll_Click(Object sender, EventArgs e)
        {
            GetTreeView().SuspendLayout();
            GetTreeView().SelectedNode = Node;
            GetTreeView().CollapseAll();
            GetTreeView().ResumeLayout();
        }
        /// <summary>
        /// Checks this entry first, then each ancestor in turn. Only an exact runtime-type match
        /// counts, so a subclass of typ is not returned. Returns null when nothing matches.
        /// </summary>
        public InfoNode FindType(Type typ)
        {
            for (InfoNode infoNode = this; infoNode != null; infoNode = infoNode.Parent)
            {
                if (infoNode.GetType() == typ)
                {
                    return infoNode;
                }
            }
            return null;
        }
        /// <summary>
        /// Walks Parent links until it reaches a DatabaseInfo and returns that entry's Root; a
        /// DatabaseInfo finds itself on the first step. If no database is found, it logs and
        /// returns null.
        /// </summary>
        public DatabasesRoot GetDatabasesRoot()
        {
            DatabasesRoot dbRoot = null;
            object node = this;
            while (node != null)
            {
                if (node is DatabaseInfo)
                {
                    DatabaseInfo dbInfo = node as DatabaseInfo;
                    dbRoot = (DatabasesRoot)(dbInfo.Root);
                    break;
                }
                if (node is InfoNode)
                {
                    InfoNode infoNode = node as InfoNode;
                    node = infoNode.Parent;
                }
                else
                {
                    Tools.AssertLog(false, "InfoNode.GetDatabasesRoot:  Invalid parent node");
                    break;
                }
            }
            Tools.AssertLog(dbRoot != null, "InfoNode.GetDatabasesRoot:  DatabaseRoot not found");
            return dbRoot;
        }
        /// <summary>
        /// Both helpers resolve through GetDatabasesRoot on every call, so they need an entry that
        /// is still linked to its database.
        /// </summary>
        public MainForm GetMainForm()
        {
            MainForm mainForm = GetDatabasesRoot().GetMainForm();
            return mainForm;
        }
        public TreeView GetTreeView()
        {
            TreeView treeView = GetDatabasesRoot().GetTreeView();
            return treeView;
        }

        /// <summary>
        /// Each subclass appends its own element under the given parent element, and reads its own
        /// children back from the matching element.
        /// </summary>
        public abstract void XmlStore(XmlElement element);
        public abstract void XmlLoad(XmlElement element);
    }
    /// <summary>
    /// One database in the tree: its path, its lazily read measure base, its projects keyed by UID,
    /// and condition-type descriptions keyed by ID.
    /// </summary>
    public class DatabaseInfo : InfoNode
    {
        // Store node names
        public const string entDatabase = "Database";
        public const string attName = "Name";
        public const string attPath = "Path";
        public const string attMeasureBase = "MeasureBase";
        public const string entConditionTypes = "ConditionTypes";
        public const string entConditionType = "ConditionType";    // Will have ID appended
        public const string attConditionTypeDesc = "ConditionTypeDesc";

        /// <summary>
        /// -1 means the value is not yet known; the MeasureBase getter then reads it from the
        /// database and caches it.
        /// </summary>
        int m_measureBase = -1;
        public string Name { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Reading this property may open the database. Assigning it, as DatabasesRoot.XmlLoad does
        /// with the value from the file, avoids that read.
        /// </summary>
        public int MeasureBase
        {
            get
            {
                if (m_measureBase == -1)
                {
                    // Needs to be read from the OST Database
                    OstDatabaseAccess.OstSettingsAccessor osa = new OstDatabaseAccess.OstSettingsAccessor();
                    m_measureBase = osa.GetMeasureBase(this.Path);
                }
                return m_measureBase;
            }
            set
            {
                m_measureBase = value;
            }
        }
        public DatabasesRoot Root { get; set; }
        public SortedList<int, ProjectInfo> Projects = new SortedList<int,ProjectInfo>();
        /// <summary>
        /// When online, CheckConnection replaces this map wholesale with the database's list. When
        /// offline, it is filled from the XML file.
        /// </summary>
        public Dictionary<int, string> ConditionTypes = new Dictionary<int, string>();
        /// <summary>
        /// Builds the tree node and its remove, expand and collapse menu items, then checks the
        /// connection, which sets OnLine and with it the icon and menu state. The remove item keeps
        /// its "&amp;Remove" prefix, which the OnLine setter relies on to leave that item enabled.
        /// </summary>
        public DatabaseInfo(DatabasesRoot parent, string name, string path)
        {
            Root = parent;
            Name = name;
            Path = path;
            SortKey = BuildSortKey(path);
            Node = new TreeNode();
            Node.Text = Name;
            Node.ToolTipText = Path;
            Node.ImageIndex = 0;
            Node.SelectedImageIndex = 0;
            Node.Tag = this;
            Node.ContextMenu = new ContextMenu();
            MenuItem mi = new MenuItem("&Remove OST Database from List", 
                          new EventHandler(MenuItem_RemoveOstDatabase_Click));
            Node.ContextMenu.MenuItems.Add(mi);
            Node.ContextMenu.MenuItems.Add("-");
            //
            mi = new MenuItem("&Expand all",
                          new EventHandler(MenuItem_ExpandAll_Click));
            Node.ContextMenu.MenuItems.Add(mi);
            mi = new MenuItem("&Collapse all",
                          new EventHandler(MenuItem_CollapseAll_Click));
            Node.ContextMenu.MenuItems.Add(mi);
            //
            mi = new MenuItem("E&xpand database",
                          new EventHandler(MenuItem_ExpandNode_Click));
            Node.ContextMenu.MenuItems.Add(mi);
            mi = new MenuItem("Co&llapse database",
                          new EventHandler(MenuItem_CollapseNode_Click));
            Node.ContextMenu.MenuItems.Add(mi);

            CheckConnection();
        }
        /// <summary>
        /// Opens a connection to Path and, if that succeeds, loads the condition types. A failure
        /// at either step shows an error message and leaves the entry offline. Returns the
        /// resulting OnLine value.
        /// </summary>
        public bool CheckConnection()
        {
            OstDatabaseAccess.OstDatabaseAccessor dba = new OstDatabaseAccess.OstDatabaseAccessor();
            System.Data.Common.DbConnection c = null;
            try
            {
                c = dba.GetDatabaseConnection(this.Path, true, "", "");
            }
            catch (Exception ex)
            {
                Tools.DatabaseAccessErrorMessage(Path, ex.Message);
                OnLine = false;
            }
            // A thrown exception leaves c null, so after the catch above this line also yields
            // false.
            OnLine = (c != null);
            if (OnLine)
            {
                OstDatabaseAccess.OstConditionAccessor ca = new OstDatabaseAccess.OstConditionAccessor();
                try
                {
                    ConditionTypes = ca.GetConditionTypes(this.Path);
                }
                catch (Exception ex)
                {
                    Tools.DatabaseAccessErrorMessage(Path, ex.Message);
                    OnLine = false;
                }
            }
            return OnLine;
        }
        /// <summary>
        /// Besides the base menu handling, this pushes the same value to every project and switches
        /// the node icon between image 0 when online and image 5 when offline.
        /// </summary>
        public override bool OnLine
        {
            get
            {
                return base.OnLine;
            }
            set
            {
                base.OnLine = value;
                ProjectInfo projInfo = null;
                foreach (KeyValuePair<int, ProjectInfo> kvp in Projects)
                {
                    projInfo = kvp.Value;
                    projInfo.OnLine = value;
                }
                if (Node != null)
                {
                    if (value)
                    {
                        Node.ImageIndex = 0;
                    }
                    else
                    {
                        Node.ImageIndex = 5;
                    }
                    Node.SelectedImageIndex = Node.ImageIndex;
                }
            }
        }
        /// <summary>
        /// Joins the last path segment, " - " and the full path, then upper-cases the result. The
        /// list therefore sorts by that segment, and paths differing only in letter case share one
        /// key. For a segment "Main" and the path "c:\db\Main", the key is "MAIN - C:\DB\MAIN".
        /// </summary>
        public static string BuildSortKey(string fullPath)
        {
            string s = Tools.LastPathSegment(fullPath) + " - " + fullPath;
            s = s.ToUpper();
            return s;
        }
        public void MenuItem_RemoveOstDatabase_Click(Object sender, EventArgs e)
        {
            GetTreeView().SelectedNode = Node;
            RemoveOstDatabaseUI();
        }
        /// <summary>
        /// Asks for confirmation first; only a Yes answer removes the entry.
        /// </summary>
        public void RemoveOstDatabaseUI()
        {
            GetTreeView().SelectedNode = Node;
            DialogResult yNresult = MessageBox.Show("Are you sure you want to remove OST database from the list?", 
                "Remove OST Database from List?", MessageBoxButtons.YesNo);
            if (yNresult != DialogResult.Yes)
            {
                return;
            }
            RemoveOstDatabase();
        }
        public void RemoveOstDatabase()
        {
            GetDatabasesRoot().RemoveDatabase(this);
        }
        /// <summary>
        /// Adds a project under its UID, or updates the project already there. A non-empty new name
        /// replaces the old name and the node text, status and bid project are overwritten, and a
        /// differing GUID is only logged.
        /// </summary>
        public ProjectInfo AddProject(int uid, string name, string guid,
            string status, string bidProject)
        {
            int indx = Projects.IndexOfKey(uid);
            ProjectInfo project = null;
            if (indx == -1)
            {
                // This project is not in the list - add it
                project = new ProjectInfo(this, name, uid, guid, status, bidProject);
                Projects.Add(uid, project);

                int tNode = Node.Nodes.Add(project.Node);
                Tools.AssertLog(tNode >= 0, "DatabaseInfo.AddProject:  TreeNode not added");
            }
            else
            {
                // This project is already in the list - just return a 
                // pointer to it
                project = Projects.ElementAt(indx).Value;
                // Update name
                if (project.Name != name && name.Length > 0)
                {
                    project.Name = name;
                    if (project.Node != null)
                    {
                        project.Node.Text = name;
                    }
                }
                // Check guid
                Tools.AssertLog(project.Guid == guid, "DatabaseInfo.AddProject: Unexpected GUID value.");
                // Update status;
                if (project.Status != status)
                {
                    project.Status = status;
                }
                // Update bid project
                if (project.BidProject != bidProject)
                {
                    project.BidProject = bidProject;
                }
            }
            return project;
        }
        /// <summary>
        /// Clears the removed project's Parent, so it can no longer reach the tree or form through
        /// GetDatabasesRoot.
        /// </summary>
        public void RemoveProject(ProjectInfo project)
        {
            Node.Nodes.Remove(project.Node);
            Projects.Remove(project.Uid);
            project.Parent = null;
        }
        /// <summary>
        /// Empties the project list only; the child tree nodes are not removed here.
        /// </summary>
        public override void Clear()
        {
            Projects.Clear();
        }
        /// <summary>
        /// Returns null when no project has that name.
        /// </summary>
        public ProjectInfo FindProject(string projectName)
        {
            ProjectInfo project = null;
            // Searches in UID order, so when two projects share a name, the one with the lowest
            // UID is returned.
            foreach (KeyValuePair<int, ProjectInfo> kvp in Projects)
            {
                project = kvp.Value;
                if (project.Name == projectName)
                {
                    return project;
                }
            }
            return null;
        }
        /// <summary>
        /// Writes a Database element with Name, Path and MeasureBase attributes, then one child per
        /// project, then a ConditionTypes element. Reading MeasureBase here may query the database
        /// if the value was never set.
        /// </summary>
        public override void XmlStore(XmlElement element)
        {
            XmlElement entDatabase = element.OwnerDocument.CreateElement(DatabaseInfo.entDatabase);
            element.AppendChild(entDatabase);
            // Set attributes
            XmlAttribute attribute = element.OwnerDocument.CreateAttribute(DatabaseInfo.attName);
            attribute.Value = Name;
            entDatabase.Attributes.Append(attribute);
            //
            attribute = element.OwnerDocument.CreateAttribute(DatabaseInfo.attPath);
            attribute.Value = Path;
            entDatabase.Attributes.Append(attribute);
            //
            attribute = element.OwnerDocument.CreateAttribute(DatabaseInfo.attMeasureBase);
            attribute.Value = this.MeasureBase.ToString();
            entDatabase.Attributes.Append(attribute);
            //
            // Iterate children
            foreach (KeyValuePair<int, ProjectInfo> kvp in Projects)
            {
                kvp.Value.XmlStore(entDatabase);
            }
            XmlStoreConditionTypes(entDatabase);
        }
        /// <summary>
        /// Each condition type becomes an element named ConditionType followed by its ID. For
        /// example, ID 7 gives a ConditionType7 element carrying a ConditionTypeDesc attribute,
        /// which XmlLoadConditionTypes parses back.
        /// </summary>
        protected void XmlStoreConditionTypes(XmlElement element)
        {
            XmlElement entConditionTypes = element.OwnerDocument.CreateElement(DatabaseInfo.entConditionTypes);
            element.AppendChild(entConditionTypes);
            //
            foreach (KeyValuePair<int, string> kvp in ConditionTypes)
            {
                XmlElement entConditionType;
                entConditionType = element.OwnerDocument.CreateElement(DatabaseInfo.entConditionType +
                    kvp.Key.ToString());
                entConditionTypes.AppendChild(entConditionType);
                XmlAttribute attribute = element.OwnerDocument.CreateAttribute(DatabaseInfo.attConditionTypeDesc);
                attribute.Value = kvp.Value;
                entConditionType.Attributes.Append(attribute);
            }
        }
        /// <summary>
        /// Saved condition types are used only when the database is offline, because an online
        /// database already loaded them in CheckConnection. Projects go through AddProject, so
        /// entries already present are updated rather than duplicated.
        /// </summary>
        public override void XmlLoad(XmlElement element)
        {
            if (!OnLine)
            {
                // Load the condition types
                foreach (XmlElement ctElements in element.ChildNodes)
                {
                    if (ctElements.Name == DatabaseInfo.entConditionTypes)
                    {
                        XmlLoadConditionTypes(ctElements);
                    }
                }
            }

            // Iterate children
            foreach (XmlElement prjElements in element.ChildNodes)
            {
                if (prjElements.Name == "Project")
                {
                    // Set attributes
                    string name = "";
                    int uid = 0;
                    string guid = "";
                    string status = "";
                    string bidStatus = ""; // We can live without this so we wont throw exception if not there
                    // GetAttribute returns an empty string for a missing attribute. A missing or
                    // non-numeric UID therefore makes Convert.ToInt32 throw, and the project is
                    // skipped.
                    try
                    {
                        name = prjElements.GetAttribute("Name");
                        uid = Convert.ToInt32(prjElements.GetAttribute("UID"));
                        guid = prjElements.GetAttribute("GUID");
                    }
                    catch (Exception ex)
                    {
                        Tools.AssertLog(false, "DatabaseInfo.XmlLoad: Problem loading 'Name' or 'UID'." + Environment.NewLine +
                            "Exception message=" + ex.Message);
                       continue;
                    }
                    try
                    {
                        status = prjElements.GetAttribute("Status");
                        bidStatus = prjElements.GetAttribute("BidProject");
                    }
                    catch (Exception)
                    {
                        // Older files may not have this information
                    }

                    // A UID below 1 skips the project, except for the entry named "Condition
                    // Styles", which is kept with that UID.
                    if (uid < 1 && name != "Condition Styles")
                    {
                        Tools.AssertLog(false, "DatabaseInfo.XmlLoad: 'UID' should not be zero.");
                        continue;
                    }
                    ProjectInfo projInfo = AddProject(uid, name, guid, status, bidStatus);
                    projInfo.XmlLoad(prjElements);
                }
                else if (prjElements.Name != DatabaseInfo.entConditionTypes)
                {
                    // Reached for any element other than Project or ConditionTypes. ConditionTypes
                    // passes without a log entry because it was handled above.
                    Tools.AssertLog(false, "DatabaseInfo.XmlLoad:  Unexpected xml element.");
                }
            }
        }
        /// <summary>
        /// Strips the 13-character ConditionType prefix and parses the rest as the ID, so
        /// "ConditionType12" gives 12; an existing entry with that ID is replaced. Names no longer
        /// than the prefix, or with a non-numeric suffix, are logged and skipped.
        /// </summary>
        public void XmlLoadConditionTypes(XmlElement element)
        {
            int fixedLen = DatabaseInfo.entConditionType.Length;
            int conditionID = 0;
            foreach (XmlElement element1 in element.ChildNodes)
            {
                string name = element1.Name;
                if (name.Length > fixedLen)
                {
                    try
                    {
                        conditionID = Convert.ToInt32(name.Substring(fixedLen));
                        string typeDesc = element1.GetAttribute(DatabaseInfo.attConditionTypeDesc);
                        if (ConditionTypes.Keys.Contains(conditionID))
                        {
                            ConditionTypes.Remove(conditionID);
                        }
                        ConditionTypes.Add(conditionID, typeDesc);
                    }
                    catch
                    {
                        Tools.AssertLog(false, "DatabaseInfo.XmlLoadConditionTypes: Invalid condition type element: " + element1.Name);
                    }
                }
                else
                {
                    Tools.AssertLog(false, "DatabaseInfo.XmlLoadConditionTypes: Invalid condition type element name: " + element1.Name);
                }
            }
        }
    }
}
