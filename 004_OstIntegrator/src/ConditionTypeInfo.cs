/*
 * Represents one condition type as a tree node that groups conditions under a project, and writes
 * it to XML. The constructor takes the online state from the parent project and uses the name as
 * both sort key and node text. It also attaches a menu of expand and collapse commands handled by
 * the base class. XmlStore writes a ConditionType element carrying Name and UID, then lets each
 * condition in its own list append its element beneath it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace OstIntegrator
{
    public class ConditionTypeInfo : InfoNode
    {
        public const string entConditionType = "ConditionType";
        // XML attributes
        public const string attName = "Name";
        public const string attUID = "UID";

        // Properties
        public int Uid { get; set; }
        public string Name { get; set; }
        
        // Store all unique conditions in a project
        public SortedList<int, ConditionInfo> Conditions = new SortedList<int, ConditionInfo>();
        
        // Constructor
        public ConditionTypeInfo(ProjectInfo parent, int uid, string name)
        {
            Parent = parent;
            OnLine = parent.OnLine;
            Uid = uid;
            Name = name;
            // The sort key is the plain name, so condition types order alphabetically wherever
            // SortKey is compared.
            SortKey = name;
            Node = new TreeNode();
            Node.Text = SortKey;
            Node.ImageIndex = 6; // Condition type
            Node.SelectedImageIndex = 6; // Condition type
            Node.Tag = this;
            // A fresh menu for each node; its four entries only expand or collapse, so it does not
            // depend on online state.
            Node.ContextMenu = new ContextMenu();
            MenuItem item = null;

            item = new MenuItem("&Expand all", new EventHandler(MenuItem_ExpandAll_Click));
            Node.ContextMenu.MenuItems.Add(item);

            item = new MenuItem("&Collapse all", new EventHandler(MenuItem_CollapseAll_Click));
            Node.ContextMenu.MenuItems.Add(item);

            item = new MenuItem("E&xpand condition type", new EventHandler(MenuItem_ExpandNode_Click));
            Node.ContextMenu.MenuItems.Add(item);

            item = new MenuItem("Co&llapse condition type", new EventHandler(MenuItem_CollapseNode_Click));
            Node.ContextMenu.MenuItems.Add(item);

        }

        public override void XmlStore(XmlElement element)
        {
            XmlElement child = element.OwnerDocument.CreateElement(entConditionType);
            element.AppendChild(child);
            XmlAttribute attribute = element.OwnerDocument.CreateAttribute(attName);
            attribute.Value = Name;
            child.Attributes.Append(attribute);
            attribute = element.OwnerDocument.CreateAttribute(attUID);
            attribute.Value = Uid.ToString();
            child.Attributes.Append(attribute);
            // Conditions nest inside the new ConditionType element, so each one writes under
            // child, not under the element passed in.
            foreach (KeyValuePair<int, ConditionInfo> cPair in Conditions)
            {
                cPair.Value.XmlStore(child);
            }
        }

        public override void XmlLoad(XmlElement element)
        {
            // Only Condition children are expected; each must carry a UID that converts to an
            // integer, and a failure is logged and the child skipped. Any other element name is
            // logged as unexpected.
            foreach (XmlElement child in element.ChildNodes)
            {
                if (child.Name == "Condition")
                {
                    try
                    {
                        child.GetAttribute(attName);
                        // GetAttribute returns an empty string for a missing attribute and
                        // Convert.ToInt32 throws on it, so a Condition without UID lands in the
                        // catch.
                        Convert.ToInt32(child.GetAttribute(attUID));
                    }
                    catch (Exception e)
                    {
                        Tools.AssertLog(false, "ProjectInfo.XmlLoad: Problem loading 'Name' or 'UID'." +
                            Environment.NewLine + "Exception message=" + e.Message);
                        continue;
                    }
                }
                else
                {
                    Tools.AssertLog(false, "ProjectInfo.XmlLoad:  Unexpected xml element.");
                }
            }
        }
    }
}
