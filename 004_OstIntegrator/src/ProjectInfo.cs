/*
 * Models one OST project as a tree node that owns its conditions, grouped under condition-type
 * child nodes, and drives the work done on them. That work covers copying item and assembly
 * assignments between projects, removing them, generating takeoff into a new or existing estimate,
 * XML persistence and status filtering. AddCondition, which XmlLoad calls for each stored
 * condition, keeps the Conditions list, the ConditionTypes list and the tree nodes in step. Menu
 * handlers select the node and call the matching UI method, which confirms with the user and then
 * calls the worker method. removeProjectItems and bCreatingNewEstimate are set by the takeoff UI
 * methods around the generate form and read by GenerateToEstimate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Sage.EstUserAccountControl.FileDialogs;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;

namespace OstIntegrator
{
    public class ProjectInfo : InfoNode
    {
        public const string entProject = "Project";
        // XML attributes
        public const string attName = "Name";
        public const string attUID = "UID";
        public const string attGUID = "GUID";
        public const string attStatus = "Status";
        public const string attBidProject = "BidProject";
        // Name of the special project in the OST database containing condition styles
        public const string conditionStylesNodeName = "Condition Styles";
        /// <summary>
        /// The leading space gives the condition-styles project a separate label in the project
        /// picker; ApplyAssignmentsUI maps between this label and the real name in both directions.
        /// </summary>
        public const string conditionStylesNodeNameSort = " Condition Styles";

        /// <summary>
        /// Set by TakeoffToExistingEstimateUI when the chosen estimate already holds items
        /// generated from this project; GenerateToEstimate then deletes those items before adding
        /// new takeoff.
        /// </summary>
        public bool removeProjectItems;
        /// <summary>
        /// True only while the generate form opened by TakeoffToNewEstimateUI is showing, so
        /// progress text says "Creating estimate" instead of "Opening estimate".
        /// </summary>
        public bool bCreatingNewEstimate;
        /// <summary>
        /// Static, so it counts across every project. It is raised before the check, so calls 1
        /// through 9 are logged and later ones are not.
        /// </summary>
        private static int conditionNotFoundMessages;
        
        // Properties
        public string Name { get; set; }
        public int Uid { get; set; }
        public string Guid { get; set; }
        public string Status { get; set; }
        public string BidProject { get; set; }
        
        // Members
        public SortedList<int, ConditionTypeInfo> ConditionTypes = new SortedList<int, ConditionTypeInfo>();

        // Store all unique conditions in a project
        public SortedList<int, ConditionInfo> Conditions = new SortedList<int, ConditionInfo>();
        
        // Constructor
        public ProjectInfo(DatabaseInfo parent, string name, int uid, string guid, string status, string bidProject)
        {
            Parent = parent;
            OnLine = parent.OnLine;
            Name = name;
            Uid = uid;
            Guid = guid;
            Status = status;
            BidProject = bidProject;
            // UID 0 gets prefix "0" and any other UID gets "1", so the UID 0 project sorts ahead:
            // UID 0 "Template" gives "0Template" and UID 12 "Alpha" gives "1Alpha".
            SortKey = ((uid == 0) ? "0" : "1") + Name;
            removeProjectItems = false;
            Node = new TreeNode();
            Node.Text = Name;
            Node.ImageIndex = 1; // project closed
            Node.SelectedImageIndex = 1; // project closed
            Node.Tag = this;
            // An empty GUID marks the condition-styles project: it is renamed and gets its own
            // icon, but SortKey keeps the name passed in.
            if (guid == "")
            {
                Name = conditionStylesNodeName;
                Node.Text = Name;
                Node.ImageIndex = 8;
                Node.SelectedImageIndex = 8;
            }
        }
        
        public override bool OnLine
        {
            get
            {
                return base.OnLine;
            }
            set
            {
                // Only the conditions receive the new state; the project's menu keeps its
                // online-only entries until UpdateContextMenu runs again.
                base.OnLine = value;
                ConditionInfo cond = null;
                foreach (KeyValuePair<int, ConditionInfo> cPair in Conditions)
                {
                    cond = cPair.Value;
                    cond.OnLine = value;
                }
            }
        }
        
        // Add a condition to this project
        public ConditionInfo AddCondition(int uid, int refNum, string name, string guid, int conditionTypeUid)
        {
            // Looked up before anything is added, so -1 means this project has no node for the
            // type yet.
            int ctIndex = ConditionTypes.IndexOfKey(conditionTypeUid);
            ConditionTypeInfo ct = null;
            // The label falls back in order: the database name for the UID if present, else
            // "Condition type not assigned" for UID 0, else for example "Condition Type #7 not
            // found" for an unknown UID 7.
            string strName = "Condition Type #" + conditionTypeUid + " not found";
            if (conditionTypeUid == 0) {
                strName = "Condition type not assigned";
            }
            // The database is found by walking up the ancestors, and its name table overrides both
            // fallback labels.
            DatabaseInfo database = FindType(typeof(DatabaseInfo)) as DatabaseInfo;
            if (database.ConditionTypes.ContainsKey(conditionTypeUid))
            {
                strName = database.ConditionTypes[conditionTypeUid];
            }
            else if (conditionTypeUid != 0)
            {
                conditionNotFoundMessages++;
                if (conditionNotFoundMessages < 10)
                {
                    Tools.LogInfo("ProjectInfo.AddCondition: Condition type#" + conditionTypeUid + " not found" +
                        Environment.NewLine +
                        "database.ConditionTypes.Count= " + database.ConditionTypes.Count);
                }
            }
            if (ctIndex == -1)
            {
                // First condition of this type in the project: create the type node and hang it
                // under the project node.
                ct = new ConditionTypeInfo(this, conditionTypeUid, strName);
                ConditionTypes.Add(conditionTypeUid, ct);
                int index = Node.Nodes.Add(ct.Node);
                Tools.AssertLog(index >= 0, "ProjectInfo.AddCondition(Type):  TreeNode not added");
            }
            else
            {
                ct = ConditionTypes.ElementAt(ctIndex).Value;
                // A type that already exists is relabelled when the resolved name differs, for
                // example when a type first shown as not found now resolves from the database.
                if (ct.Name != strName)
                {
                    ct.Name = strName;
                    Tools.AssertLog(ct.Node != null, "ProjectInfo.AddCondition: ConditionType node not null.");
                    if (ct.Node != null)
                    {
                        ct.Node.Text = strName;
                    }
                }
            }
            int cIndex = Conditions.IndexOfKey(uid);
            ConditionInfo cond = null; 
            // A new UID gets a new condition under its type node. The menu is rebuilt here because
            // the constructor assigns the project node none.
            if (cIndex == -1)
            {
                cond = new ConditionInfo(this, uid, refNum, name, guid, conditionTypeUid);
                Conditions.Add(uid, cond);
                int index = ct.Node.Nodes.Add(cond.Node);
                Tools.AssertLog(index >= 0, "ProjectInfo.AddCondition:  TreeNode not added");
                UpdateContextMenu();
            }
            else
            {
                cond = Conditions.ElementAt(cIndex).Value;
                // The condition moves under the new type's node. The old type is dropped from
                // ConditionTypes and from the tree once it is empty. For example, if the last
                // type-3 condition moves to type 5, type 3 disappears.
                if (cond.ConditionTypeUid != conditionTypeUid)
                {
                    if (cond.Node != null)
                    {
                        if (ct.Node != null)
                        {
                            int oldCT = cond.ConditionTypeUid;
                            // Captured before Remove, because Remove detaches the node and clears
                            // its Parent.
                            TreeNode oldCTNode = cond.Node.Parent;
                            cond.Node.Remove();
                            ct.Node.Nodes.Add(cond.Node);
                            Tools.AssertLog(oldCTNode != null, "ProjectInfo.AddCondition: Old ConditionType is null.");
                            if (oldCTNode != null && oldCTNode.Nodes.Count == 0)
                            {
                                ConditionTypes.Remove(oldCT);
                                oldCTNode.Remove();
                            }
                        }
                    }

                }
                // A name or ref number change rebuilds the sort key through BuildSortKey, and the
                // node text is set to that key so it shows both values.
                if (cond.Name != name || cond.RefNum != refNum)
                {
                    cond.Name = name;
                    cond.RefNum = refNum;
                    if (cond.Node != null)
                    {
                        cond.SortKey = ConditionInfo.BuildSortKey(refNum, name);
                        cond.Node.Text = cond.SortKey;
                    }
                }

            }
            return cond;
        }
        
        public void UpdateContextMenu()
        {
            Tools.AssertLog(Node != null, "ProjectInfo.UpdateContextMenu:  Node is null");
            if (Node != null)
            {
                // The menu is rebuilt from scratch on every call, so its entries follow the
                // current online state, assignment presence and UID.
                Node.ContextMenu = new ContextMenu();
                MenuItem item = null;
                // Assignment commands are offered only online; removal and takeoff also require at
                // least one assignment in the project.
                if (OnLine)
                {
                    item = new MenuItem("&Apply assignments from another project", new EventHandler(MenuItem_ApplyAssignments_Click));
                    Node.ContextMenu.MenuItems.Add(item);

                    if (ContainsAssignments())
                    {
                        item = new MenuItem("&Remove item and assembly assignments", new EventHandler(MenuItem_RemoveAssignments_Click));
                        Node.ContextMenu.MenuItems.Add(item);

                        // The UID 0 project never offers takeoff. The "-" items are menu
                        // separators.
                        if (Uid != 0)
                        {
                            Node.ContextMenu.MenuItems.Add("-");
                            item = new MenuItem("Takeoff to &new estimate", new EventHandler(MenuItem_TakeoffToNewEstimate_Click));
                            Node.ContextMenu.MenuItems.Add(item);

                            item = new MenuItem("Takeoff to &existing estimate", new EventHandler(MenuItem_TakeoffToExistingEstimate_Click));
                            Node.ContextMenu.MenuItems.Add(item);
                        }
                    }
                    Node.ContextMenu.MenuItems.Add("-");
                }

                item = new MenuItem("&Expand all", new EventHandler(MenuItem_ExpandAll_Click));
                Node.ContextMenu.MenuItems.Add(item);

                item = new MenuItem("&Collapse all", new EventHandler(MenuItem_CollapseAll_Click));
                Node.ContextMenu.MenuItems.Add(item);

                item = new MenuItem("E&xpand project", new EventHandler(MenuItem_ExpandNode_Click));
                Node.ContextMenu.MenuItems.Add(item);

                item = new MenuItem("Co&llapse project", new EventHandler(MenuItem_CollapseNode_Click));
                Node.ContextMenu.MenuItems.Add(item);
            }
        }

        public void MenuItem_ApplyAssignments_Click(object sender, EventArgs e)
        {
            // Selecting the node first keeps the tree highlight on the project the following
            // dialogs act on.
            GetTreeView().SelectedNode = Node;
            ApplyAssignmentsUI();
        }

        public void MenuItem_RemoveAssignments_Click(object sender, EventArgs e)
        {
            RemoveAssignmentsUI();
        }

        public void RemoveAssignmentsUI()
        {
            GetTreeView().SelectedNode = Node;
            DialogResult result = MessageBox.Show("Are you sure you want to remove all item and assembly assignments from this project?",
                    "Remove Item and Assembly Assignments?",
                    MessageBoxButtons.YesNo);
            // Any answer other than Yes cancels without touching assignments.
            if (result != DialogResult.Yes)
            {
                return;
            }
            int totalConditionsAffected = 0;
            int totalAssignmentsRemoved = 0;
            RemoveAssignments(out totalConditionsAffected, out totalAssignmentsRemoved);
            MessageBox.Show(totalConditionsAffected.ToString() + " conditions were affected." + Environment.NewLine +
                totalAssignmentsRemoved + " items or assemblies assignments were removed." + Environment.NewLine,
                "Remove Assignments Complete");
            UpdateContextMenu();
        }

        /// <summary>
        /// Counts conditions that lost at least one assignment and the total removed. For example,
        /// conditions holding 2, 0 and 3 assignments give 2 affected and 5 removed.
        /// </summary>
        public void RemoveAssignments(out int totalConditionsAffected, out int totalAssignmentsRemoved)
        {
            totalConditionsAffected = 0;
            totalAssignmentsRemoved = 0;

            ConditionInfo cond;
            string assignmentName;
            foreach (KeyValuePair<int, ConditionInfo> cPair in Conditions)
            {
                cond = cPair.Value;
                int assign = 0;
                // Walking from the last index down keeps the indices still to be visited valid if
                // each RemoveAssignment shrinks the collection.
                for (int i = cond.Assignments.Count - 1; i >= 0 ; i--)
                {
                    assignmentName = cond.Assignments.ElementAt(i).Key;
                    cond.RemoveAssignment(assignmentName);
                    assign++;
                }
                if (assign > 0)
                {
                    totalConditionsAffected++;
                    totalAssignmentsRemoved += assign;
                }
            }
            // Rebuilt so the removal and takeoff entries reflect the emptied assignments.
            UpdateContextMenu();
        }

        public void ApplyAssignmentsUI()
        {
            DialogResult result;
            // The user is asked only when assignments already exist, since applying adds to them
            // rather than replacing them.
            if (ContainsAssignments())
            {
                result = MessageBox.Show("This project already contains item and/or assembly assignments." + Environment.NewLine +
                Environment.NewLine + "Are you sure you want to add assignments from another project?", "Project Already Has Assignments",
                MessageBoxButtons.YesNo);
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            GetTreeView().SelectedNode = Node;
            SelectProjectForm selectForm = new SelectProjectForm();
            
            // Create list of projects with condition assignments
            DatabaseInfo database = Parent as DatabaseInfo;
            string name = "";
            // Candidates are the other projects, compared by name, that hold at least one
            // assignment.
            foreach (KeyValuePair<int, ProjectInfo> pPair in database.Projects)
            {
                name = pPair.Value.Name;
                if (name != Name && pPair.Value.ContainsAssignments())
                {
                    if (name == conditionStylesNodeName)
                    {
                        name = conditionStylesNodeNameSort;
                    }
                    selectForm.AddProject(name);
                }
            }

            // With no candidate, the user is told how to set up a template project, and the picker
            // is not shown.
            if (selectForm.ProjectCount() == 0) {
                MessageBox.Show("None of the other projects in this OST database contain item or assembly assignments." + Environment.NewLine +
                Environment.NewLine + "To use the Apply Assignments feature:" + Environment.NewLine +
                "- Set up a Template project in OST that contains one of each condition style." + Environment.NewLine +
                "- Assign appropriate items and assemblies to the conditions in the Template." + Environment.NewLine +
                "- Use the Template as your project selection when using this feature.", "No Appropriate Projects Found");
                    return;
            }
            DialogResult dlgResult = selectForm.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                string selectedProject = selectForm.SelectedProject();
                // The leading-space label is mapped back so FindProject receives the real project
                // name.
                if (selectedProject == conditionStylesNodeNameSort)
                {
                    selectedProject = conditionStylesNodeName;
                }
                int conditionsAffected = 0;
                int assignmentsApplied = 0;
                ApplyAssignments(selectedProject, out conditionsAffected, out assignmentsApplied);
                MessageBox.Show("Assignments from '" + selectedProject + "' have been applied to '" + Name + "'." + Environment.NewLine + 
                Environment.NewLine +
                conditionsAffected.ToString() + " conditions were affected." + Environment.NewLine +
                assignmentsApplied + " item or assemblies were assigned." + Environment.NewLine,
                "Assignments Complete");
            }
        }

        /// <summary>
        /// Stops at the first condition that has any assignment.
        /// </summary>
        public bool ContainsAssignments()
        {
            bool hasAssignments = false;
            foreach (KeyValuePair<int, ConditionInfo> cPair in Conditions)
            {
                if (cPair.Value.Assignments.Count > 0)
                {
                    hasAssignments = true;
                    break;
                }
            }
            return hasAssignments;
        }

        /// <summary>
        /// Conditions are matched by Name, not UID, and each target with a matching name receives
        /// all of the source condition's assignments. For example, a source "Wall A" with 3
        /// assignments and two targets named "Wall A" give 6 applied and 2 affected.
        /// </summary>
        public void ApplyAssignments(string sourceProjectName, out int totalConditionsAffected, out int totalAssignmentsApplied)
        {
            totalConditionsAffected = 0;
            totalAssignmentsApplied = 0;
            DatabaseInfo database = Parent as DatabaseInfo;
            ProjectInfo sourceProject = database.FindProject(sourceProjectName);
            ConditionInfo srcCond = null;
            ConditionInfo targetCond = null;
            AssignmentInfo assignment = null;
            // An unknown source name is logged and both counts stay 0.
            if (sourceProject == null) {
                Tools.AssertLog(false, "ProjectInfo.ApplyAssignments: Unexpected condition - project not found");
                return;
            }
            foreach (KeyValuePair<int, ConditionInfo> sCondPair in sourceProject.Conditions)
            {
                srcCond = sCondPair.Value;
                foreach (KeyValuePair<int, ConditionInfo> tCondPair in Conditions)
                {
                    targetCond = tCondPair.Value;
                    if (targetCond.Name == srcCond.Name)
                    {
                        int assignments = 0;
                        foreach (KeyValuePair<string, AssignmentInfo> aPair in srcCond.Assignments)
                        {
                            assignment = aPair.Value;
                            targetCond.ApplyAssignment(assignment);
                            assignments++;
                        }
                        // Targets are counted only when the matched source condition had
                        // assignments to apply.
                        if (assignments > 0)
                        {
                            totalAssignmentsApplied += assignments;
                            totalConditionsAffected++;
                        }
                    }
                }
            }
        }
        
        // Remove a condition from this project
        public void RemoveCondition(int uid)
        {
            // An unknown UID is ignored; the tree node is detached before the entry is dropped
            // from the list.
            if (Conditions.ContainsKey(uid))
            {
                ConditionInfo cond = Conditions[uid];
                cond.Node.Remove();
                Conditions.Remove(uid);
            }
        }
        
        public void MenuItem_TakeoffToNewEstimate_Click(object sender, EventArgs e)
        {
            GetTreeView().SelectedNode = Node;
            TakeoffToNewEstimateUI();
        }

        public void TakeoffToNewEstimateUI()
        {
            // The menu offers takeoff only with assignments, so this guard logs and stops any
            // other caller.
            if (!ContainsAssignments()) {
                Tools.AssertLog(false, "Selected project node has no assignments");
                return;
            }

            // The form is kept in a static MainForm field. Its folder and name are joined by plain
            // concatenation to form the path passed to CreateEstimate.
            MainForm.m_createEstimateForm = new Forms.CreateEstimateForm();
            MainForm.m_createEstimateForm.EstimatingDatabasePath = MainForm.GetEstimatingWrapper().GetDatabasePath();
            MainForm.m_createEstimateForm.OstProjectName = Name;
            DialogResult dlgResult = MainForm.m_createEstimateForm.ShowDialog();
            if (dlgResult == DialogResult.OK) {
                if (MainForm.GetEstimatingWrapper().CreateEstimate(
                    MainForm.m_createEstimateForm.EstimateFolder + MainForm.m_createEstimateForm.EstimateName))
                {
                    Forms.GenerateEstimateForm dlg = new Forms.GenerateEstimateForm();
                    dlg.EstimateName = MainForm.m_createEstimateForm.EstimateName;
                    dlg.EstimateFolder = MainForm.m_createEstimateForm.EstimateFolder;
                    dlg.Project = this;
                    // ShowDialog blocks until the form closes, so the flag is true for exactly as
                    // long as the form is open.
                    bCreatingNewEstimate = true;
                    dlg.ShowDialog();
                    bCreatingNewEstimate = false;
                }
            }
        }
        
        public void MenuItem_TakeoffToExistingEstimate_Click(object sender, EventArgs e)
        { 
            GetTreeView().SelectedNode = Node;
            TakeoffToExistingEstimateUI();
        }

        public void TakeoffToExistingEstimateUI()
        {
            // Reset on each run so an earlier answer cannot carry over into this takeoff.
            removeProjectItems = false;

            if (!ContainsAssignments()) {
                Tools.AssertLog(false, "Selected project node has no assignments");
                return;
            }

            UACOpenFileDlg dialog = new UACOpenFileDlg();
            dialog.SetDefaultExtension("pee");
            dialog.SetFileFilter(EstFileFilter.EFF_ALL_ESTIMATE_FILES);
            bool bResult = dialog.Show();
            if (bResult)
            {
                string fullPath = dialog.GetFullPath();
                if (MainForm.GetEstimatingWrapper().OpenEstimate(fullPath))
                {
                    // Asks by this project's GUID whether the opened estimate already holds items
                    // generated from it.
                    removeProjectItems = MainForm.GetEstimatingWrapper().EstimateContainsProjectItems(Guid);
                    if (removeProjectItems)
                    {
                        DialogResult result = MessageBox.Show("The selected estimate contains items that were generated from this OST project." + 
                        "  This process will delete the items and assemblies that were generated " + 
                        " from this project and replace them with new takeoff data." + 
                        Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Delete Previous Takeoff",
                        MessageBoxButtons.YesNo);
                        // Declining stops before the generate form is shown.
                        if (result != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    Forms.GenerateEstimateForm dlg = new Forms.GenerateEstimateForm();
                    dlg.EstimateName = dialog.GetFilename();
                    dlg.EstimateFolder = dialog.GetFolder();
                    dlg.Project = this;
                    dlg.ShowDialog();
                }
            }
        }

        public void GenerateToEstimate(string estimateName, string estimateFolder, ProgressMessage progressMessage)
        {
            DatabaseInfo database = FindType(typeof(DatabaseInfo)) as DatabaseInfo;
            Tools.AssertLog(database != null, "ProjectInfo.GenerateToEstimate:  Could not find DatabaseInfo");
            // The OST session must have this project's database open; a mismatch is only logged
            // and generation continues.
            Tools.AssertLog(database.Path == MainForm.GetOstOpen().DatabaseName,
                    "ProjectInfo.GenerateToEstimate:  Incorrect OST Database selected");
            int projectUid = -1;
            // Selecting the project by UID may throw; any exception shows a message and returns
            // before any takeoff is written.
            try
            {
                MainForm.GetOstOpen().SelectProjectByUID(Uid);
                projectUid = MainForm.GetOstOpen().ProjectUID;
            }
            catch
            {
                MessageBox.Show("Could not access project: '" + Name + "', UID=" + Uid);
                return;
            }
            // The UID is read back after selection to confirm the session really switched to this
            // project.
            Tools.AssertLog(projectUid == Uid,
                    "ProjectInfo.GenerateToEstimate:  Incorrect OST Project selected");
            progressMessage("Generating Estimate  -  " + DateTime.Now.ToShortDateString() + 
                "  " + DateTime.Now.ToShortTimeString() + Environment.NewLine, MessageType.informtion);
            progressMessage("From OST Project:  " + Name + Environment.NewLine, MessageType.informtion);
            progressMessage(Environment.NewLine, MessageType.informtion);
            progressMessage(((bCreatingNewEstimate) ? "Creating estimate: " : "Opening estimate: ") +
                estimateFolder + estimateName + Environment.NewLine, MessageType.informtion);
            progressMessage(Environment.NewLine, MessageType.informtion);
            if (removeProjectItems)
            {
                // Old items from this project are removed before any new takeoff is added, so
                // freshly generated items are never deleted.
                progressMessage("Removing takeoff data that came from this project." + Environment.NewLine, MessageType.informtion);
                MainForm.GetEstimatingWrapper().RemoveProjectItems(Guid);
                progressMessage("Previous takeoff from this project has been removed." + Environment.NewLine +
                    Environment.NewLine, MessageType.informtion);
            }
            ConditionInfo cond = null;
            foreach (KeyValuePair<int, ConditionInfo> cPair in Conditions)
            {
                cond = cPair.Value;
                // Conditions without assignments are skipped. Each remaining condition is selected
                // in the OST session by UID before it generates, so the session's selection
                // follows the condition being processed.
                if (cond.Assignments.Count > 0)
                {
                    MainForm.GetOstOpen().SelectConditionByUID(cond.Uid);
                    cond.GenerateToEstimate(progressMessage);
                }
            }
            // The estimate is closed and released once, after all conditions have been generated.
            MainForm.GetEstimatingWrapper().CloseReleaseEstimate();
            progressMessage(Environment.NewLine, MessageType.informtion);
        }

        // Clear all data
        public override void Clear()
        {
            // Only the condition list is emptied.
            Conditions.Clear();
        }
        
        public override void XmlStore(XmlElement element)
        {
            // Writes a Project element with five attributes, then one child per condition.
            // ConditionTypes is not written; XmlLoad rebuilds it through AddCondition from each
            // Condition element's optional ConditionTypeUID.
            XmlElement child = element.OwnerDocument.CreateElement(entProject);
            element.AppendChild(child);
            XmlAttribute attribute = element.OwnerDocument.CreateAttribute(attName);
            attribute.Value = Name;
            child.Attributes.Append(attribute);
            attribute = element.OwnerDocument.CreateAttribute(attUID);
            attribute.Value = Uid.ToString();
            child.Attributes.Append(attribute);
            attribute = element.OwnerDocument.CreateAttribute(attGUID);
            attribute.Value = Guid;
            child.Attributes.Append(attribute);
            attribute = element.OwnerDocument.CreateAttribute(attStatus);
            attribute.Value = Status;
            child.Attributes.Append(attribute);
            attribute = element.OwnerDocument.CreateAttribute(attBidProject);
            attribute.Value = BidProject;
            child.Attributes.Append(attribute);
            foreach (KeyValuePair<int, ConditionInfo> cPair in Conditions)
            {
                cPair.Value.XmlStore(child);
            }
        }
        
        public override void XmlLoad(XmlElement element)
        {
            foreach (XmlElement child in element.ChildNodes)
            {
                if (child.Name == "Condition")
                {
                    int uid = 0;
                    int refNum = 0;
                    string name = "";
                    string guid = "";
                    int conditionTypeUid = 0;
                    try
                    {
                        name = child.GetAttribute(attName);
                        // GetAttribute returns an empty string for a missing attribute and
                        // Convert.ToInt32 throws on it, so a missing UID or RefNum skips the
                        // element through the catch.
                        uid = Convert.ToInt32(child.GetAttribute(attUID));
                        refNum = Convert.ToInt32(child.GetAttribute("RefNum"));
                        guid = child.GetAttribute(attGUID);

                        // ConditionTypeUID is optional; without it the type stays 0, and the
                        // condition is grouped under "Condition type not assigned".
                        if (child.HasAttribute("ConditionTypeUID")) {
                            conditionTypeUid = Convert.ToInt32(child.GetAttribute("ConditionTypeUID"));
                        }
                    }
                    catch (Exception e)
                    {
                        Tools.AssertLog(false, "ProjectInfo.XmlLoad: Problem loading 'Name' or 'UID'." +
                            Environment.NewLine + "Exception message=" + e.Message);
                        continue;
                    }
                    // A UID below 1 is always rejected.
                    if (uid < 1)
                    {
                        Tools.AssertLog(false, "ProjectInfo.XmlLoad: 'UID' and 'RefNum' should not be zero.");
                        continue;
                    }
                    // A RefNum below 1 is rejected only when this project's own Uid is positive.
                    // For example, RefNum 0 loads under the UID 0 project but is skipped under UID
                    // 12.
                    if (refNum < 1 && Uid > 0)
                    {
                        Tools.AssertLog(false, "ProjectInfo.XmlLoad: 'UID' and 'RefNum' should not be zero.");
                        continue;
                    }
                    
                    // AddCondition creates or updates the condition and its type node, and then
                    // the condition reads the rest of its own element.
                    ConditionInfo condition = AddCondition(uid, refNum, name, guid, conditionTypeUid);
                    condition.XmlLoad(child);
                }
                else
                {
                    Tools.AssertLog(false, "ProjectInfo.XmlLoad:  Unexpected xml element.");
                }
            }
        }

        public void ApplyFilter(NameFilter filter)
        {
            bool show = true;
            // The condition-styles project is always shown, whatever the filter holds.
            if (Name != conditionStylesNodeName)
            {
                // A status not seen before is added to the filter as visible, so new statuses
                // start out shown.
                if (!filter.ContainsKey(Status))
                {
                    filter.Add(Status, true);
                }
                show = filter[Status];
            }
            Show(show);
        }
        private void Show(bool show)
        {
            // Currently hidden in tree, but should be shown
            if (Node.Parent == null && show)
            {
                Parent.Node.Nodes.Add(Node);
                Node.Collapse();
            }

            // Currently shown in tree, but should be hidden
            if (Node.Parent != null && !show)
            {
                // Hiding detaches the node from the tree, but the project and its conditions stay
                // in memory.
                Parent.Node.Nodes.Remove(Node);
            }
        }
    }
}
