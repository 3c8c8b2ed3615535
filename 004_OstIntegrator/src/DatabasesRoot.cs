/*
 * Keeps the top-level list of databases shown in the tree and saves it to, or loads it from, an
 * XML file in a folder. Entries are keyed by an upper-cased sort key, so adding a path that is
 * already listed returns the existing entry, and each new entry's TreeNode is added at the tree's
 * root. XmlStore writes a Databases element that each DatabaseInfo fills in. XmlLoad reads the
 * same layout back through AddDatabase and DatabaseInfo.XmlLoad. An empty folder string makes both
 * methods do nothing.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sage.Configuration;
using Sage.EstUserAccountControl;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace OstIntegrator
{
    public class DatabasesRoot
    {
        /// <summary>
        /// Keyed by DatabaseInfo.BuildSortKey, so both the order of entries and duplicate detection
        /// follow that upper-cased key.
        /// </summary>
        public SortedList<string, DatabaseInfo> Databases = new SortedList<string,DatabaseInfo>();
        TreeView m_treeView;
        MainForm m_mainForm;
        /// <summary>
        /// Child entries reach the form and tree through this object, via
        /// InfoNode.GetDatabasesRoot, so it must exist before any database is added.
        /// </summary>
        public DatabasesRoot(MainForm mainForm, TreeView treeView)
        {
            m_mainForm = mainForm;
            m_treeView = treeView;
        }
        public MainForm GetMainForm()
        {
            return m_mainForm;
        }
        public TreeView GetTreeView()
        {
            return m_treeView;
        }
        /// <summary>
        /// Constructing a new DatabaseInfo also runs its connection check, which can show error
        /// messages before this method returns.
        /// </summary>
        public DatabaseInfo AddDatabase(string fullPath)
        {
            string name = Tools.LastPathSegment(fullPath);
            string sortKey = DatabaseInfo.BuildSortKey(fullPath);
            // IndexOfKey returns -1 when the key is absent. Otherwise, because SortedList keeps
            // its keys ordered, ElementAt with that index yields this key's pair.
            int indx = Databases.IndexOfKey(sortKey);
            DatabaseInfo database = null;
            if (indx == -1)
            {
                // This database is not in the list - add it
                database = new DatabaseInfo(this, name, fullPath);
                Databases.Add(database.SortKey, database);
                // The key computed above must match the one the constructor stores, or later
                // lookups and RemoveDatabase would miss the entry.
                Tools.AssertLog(sortKey == database.SortKey, "DatabaseInfo.AddDatabase: Unexpected sort key value");

                int tNode = m_treeView.Nodes.Add(database.Node);
                Tools.AssertLog(tNode >= 0, "DatabaseRoot.AddDatabase:  TreeNode not added");
            }
            else
            {
                // This database is already in the list - just return a 
                // pointer to it
                database = Databases.ElementAt(indx).Value;
            }
            return database;
        }
        /// <summary>
        /// Detaches the node from the tree, drops the list entry and clears Parent. The database's
        /// Root reference is left set.
        /// </summary>
        public void RemoveDatabase(DatabaseInfo database)
        {
            GetTreeView().Nodes.Remove(database.Node);
            Databases.Remove(database.SortKey);
            database.Parent = null;
        }
        /// <summary>
        /// Empties the sorted list only; the tree nodes are not removed here.
        /// </summary>
        public void Clear()
        {
            Databases.Clear();
        }
        /// <summary>
        /// Builds a fresh document on each call, so the saved file holds exactly the databases
        /// listed at this moment.
        /// </summary>
        public void XmlStore(string path)
        {
            if (path.Length == 0)
            {
                // No folder given.  Don't store.
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement entDatabases = null;
            try
            {
                // Fixed skeleton that XmlLoad looks for under /XML_ROOT/Databases.
                xmlDoc.LoadXml("<XML_ROOT><Databases></Databases></XML_ROOT>");
                string szXpath = "/XML_ROOT/Databases";
                entDatabases = xmlDoc.SelectSingleNode(szXpath) as XmlElement;
            }
            catch (Exception ex)
            {
                Tools.AssertLog(false, "DatabasesRoot.XmlStore: XML error" + Environment.NewLine +
                    "Exception message=" + ex.Message);
                return;
            }
            foreach (KeyValuePair<string, DatabaseInfo> kvp in Databases)
            {
                kvp.Value.XmlStore(entDatabases);
            }
            // Overwrites OSTI.xml in the given folder.
            xmlDoc.Save(XmlPath(path));
        }
        /// <summary>
        /// Appends a backslash only when one is missing, so "C:\Data" and "C:\Data\" both yield
        /// "C:\Data\OSTI.xml". The folder must be non-empty for the last-character check.
        /// </summary>
        public string XmlPath(string folder)
        {
            Tools.AssertLog(folder.Length > 0, "DatabasesRoot.XmlPath:  Invalid folder.");
            string xmlPath = folder;
            if (xmlPath.Substring(xmlPath.Length - 1, 1) != "\\")
            {
                xmlPath += "\\";
            }
            xmlPath += "OSTI.xml";
            return xmlPath;
        }
        public void XmlLoad(string path)
        {
            if (path.Length == 0)
            {
                // No folder given.  Don't load.
                return;
            }
            XmlDocument xmlDoc = null;
            XmlElement entDatabases = null;
            // Any failure to find, read or parse the file ends the load quietly and leaves the
            // list as it was.
            try
            {
                string xmlPath = XmlPath(path);
                xmlDoc = new XmlDocument();
                // With no resolver set, external references such as a DTD are not fetched while
                // loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlPath);
                string xpath = "/XML_ROOT/Databases";
                entDatabases = xmlDoc.SelectSingleNode(xpath) as XmlElement;
            }
            catch (Exception)
            {
                // No store XML file.
                return;
            }
            foreach (XmlElement element in entDatabases.ChildNodes)
            {
                if (element.Name == "Database")
                {
                    // Set attributes
                    string path1 = element.GetAttribute("Path");
                    // Going through AddDatabase merges a path that is already listed, and it runs
                    // a new entry's connection check before that entry's children are read.
                    DatabaseInfo database = AddDatabase(path1);
                    string measureBaseStr = element.GetAttribute("MeasureBase");
                    // A missing attribute comes back as an empty string, which Convert.ToInt32
                    // rejects. MeasureBase then stays -1 and is read from the database on first
                    // use.
                    try
                    {
                        int measureBase = Convert.ToInt32(measureBaseStr);
                        database.MeasureBase = measureBase;
                    }
                    catch (Exception)
                    {
                        // It must not have been set - don't complain
                    }
                    // Iterate children
                    database.XmlLoad(element);
                }
                else
                {
                    // Elements other than Database are logged and skipped.
                    Tools.AssertLog(false, "DatabaseRoot.XmlLoad:  Unexpected xml element.");
                }
            }
        }
    }
}
