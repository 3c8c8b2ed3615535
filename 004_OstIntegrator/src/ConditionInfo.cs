using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Ost3xLib;
using System.Xml;
using OstIntegrator.OstDatabaseAccess;

namespace OstIntegrator
{
  /// <summary>
  /// Represents an Ost Condition object (within an Ost project)
  /// </summary>
  /// <remarks>
  /// This class is used to store extended information related
  /// to an Ost Condition object.  This includes a treenode
  /// object that where informaiton can be displayed and managed
  /// by a TreeView.
  /// </remarks>
  public class ConditionInfo : InfoNode
  {
    /// <summary>
    /// Xml entity name for a condition.
    /// </summary>
    public const string entCondition = "Condition";
    /// <summary>
    /// Property name in Entity for condition's name
    /// </summary>
    public const string attName = "Name";
    /// <summary>
    /// Property name in Entity for condition's UID
    /// </summary>
    public const string attUID = "UID";

    /// <summary>
    /// Property name in Entity for condition's reference number
    /// </summary>
    public const string attRefNum = "RefNum";

    /// <summary>
    /// Property name in Entity for condition's GUID
    /// </summary>
    public const string attGUID = "GUID";

    /// <summary>
    /// Property name in Entity for condition's ConditionTypeUid
    /// </summary>
    public const string attConditionTypeUID = "ConditionTypeUID";


    /// <summary>
    /// Name of condition
    /// </summary>
    public string Name
    {
      get;
      set;
    }


    /// <summary>
    /// UID property
    /// </summary>
    public int Uid
    {
      get;
      set;
    }


    /// <summary>
    /// RefNum property
    /// </summary>
    public int RefNum
    {
      get;
      set;
    }


    /// <summary>
    /// Guid property
    /// </summary>
    /// <value>Char</value>
    public string Guid
    {
      get;
      set;
    }


    /// <summary>
    /// ConditionTypeUid property
    /// </summary>
    public int ConditionTypeUid
    {
      get;
      set;
    }


    /// <summary>
    /// Collection of Assingments for this condition.
    /// </summary>
    /// <remarks>
    /// Sorted by phase and item.  The sort key
    /// can be an item/phase combination or an assembly name.
    /// </remarks>
    public SortedList<string, AssignmentInfo> Assignments =
      new SortedList<string, AssignmentInfo>();


    /// <summary>
    /// Constructor for Condition Info class
    /// </summary>
    /// <param name="parent">parent project info object</param>
    /// <param name="uid">OST condition data</param>
    /// <param name="refNum">condition ref number / assignment id</param>
    /// <param name="name">condition name</param>
    /// <param name="guid">condition guid</param>
    /// <param name="conditionTypeUid">conditionTypeUid</param>
    public ConditionInfo(
      ProjectInfo parent,
      int uid,
      int refNum,
      string name,
      string guid,
      int conditionTypeUid)
    {
      // Parent must be set before OnLine, which copies the parent's state. The OnLine setter walks
      // Assignments, which is still empty at this point.
      Parent = parent;
      OnLine = parent.OnLine;
      Uid = uid;
      RefNum = refNum;
      Name = name;
      Guid = guid;
      ConditionTypeUid = conditionTypeUid;
      // The sort key is also used as the node's display text.
      SortKey = BuildSortKey(refNum, name);
      Node = new TreeNode();
      Node.Text = SortKey;
      Node.ImageIndex = 2;
      Node.SelectedImageIndex = 2;
      Node.Tag = this;
      Node.ContextMenu = new ContextMenu();
      MenuItem menuItem = null;

      // Assign entries are added only when online. An offline condition gets only the separator
      // and the expand/collapse entries.
      if (OnLine)
      {
        menuItem = new MenuItem("Assign &Item",
          new EventHandler(MenuItem_AssignItem_Click));
        Node.ContextMenu.MenuItems.Add(menuItem);
        menuItem = new MenuItem("Assign &Assembly",
          new EventHandler(MenuItem_AssignAssembly_Click));
        Node.ContextMenu.MenuItems.Add(menuItem);
      }

      // The separator is always added, so an offline condition's menu begins with a separator.
      Node.ContextMenu.MenuItems.Add("-");

      menuItem = new MenuItem("&Expand all",
        new EventHandler(MenuItem_ExpandAll_Click));
      Node.ContextMenu.MenuItems.Add(menuItem);

      menuItem = new MenuItem("&Collapse all",
        new EventHandler(MenuItem_CollapseAll_Click));
      Node.ContextMenu.MenuItems.Add(menuItem);

      menuItem = new MenuItem("&Expand condition",
        new EventHandler(MenuItem_ExpandNode_Click));
      Node.ContextMenu.MenuItems.Add(menuItem);

      menuItem = new MenuItem("&Collapse condition",
        new EventHandler(MenuItem_CollapseNode_Click));
      Node.ContextMenu.MenuItems.Add(menuItem);
    }
    /// <summary>
    /// Setting OnLine pushes the same value to every assignment, so assignments always match their
    /// condition.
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
        AssignmentInfo assignment = null;
        foreach (KeyValuePair<string, AssignmentInfo> kv in Assignments)
        {
          assignment = kv.Value;
          assignment.OnLine = value;
        }
      }
    }


    /// <summary>
    /// Handle Item assignment menu item click.
    /// </summary>
    /// <param name="sender">obj</param>
    /// <param name="e">event</param>
    public void MenuItem_AssignItem_Click(object sender, EventArgs e)
    {
      TreeView tv = GetTreeView();
      tv.SelectedNode = Node;
      MainForm mf = GetMainForm();
      mf.AssignItem();
    }


    /// <summary>
    /// Handle Assembly assignment menu item click.
    /// </summary>
    /// <param name="sender">obj</param>
    /// <param name="e">event</param>
    public void MenuItem_AssignAssembly_Click(object sender, EventArgs e)
    {
      TreeView tv = GetTreeView();
      tv.SelectedNode = Node;
      MainForm mf = GetMainForm();
      mf.AssignAssembly();
    }



    /// <summary>
    /// Builds a sort key string from the condition reference number
    /// and condition name.
    /// </summary>
    /// <param name="refNum">condition reference number</param>
    /// <param name="name">condition name</param>
    /// <returns>sort key string (reference nu, dash, name)</returns>
    public static string BuildSortKey(int refNum, string name)
    {
      // A refNum of 0 means there is no reference number, so the key is just the name. For
      // example, (12, "Walls") gives "12 - Walls" and (0, "Walls") gives "Walls".
      if (refNum == 0)
      {
        return name;
      }
      else
      {
        return (refNum.ToString() + " - " + name);
      }
    }


    /// <summary>
    /// Clear this Condition's Assignment Info object contents,
    /// but not the treeview content.  Reset database UIDs to zero.
    /// </summary>
    /// <remarks>
    /// This is used when loading Assignment Info objects.
    /// </remarks>
    public override void Clear()
    {
      // Only the assignment list is emptied. Child tree nodes are left in place.
      Assignments.Clear();
    }


    /// <summary>
    /// Returns image index depending on what type of condition node this is.
    /// </summary>
    /// <returns>image index for tree control display (int)</returns>
    public override int ImageIndex()
    {
      return 3;
    }


    /// <summary>
    /// Builds text from infomation object property values
    /// </summary>
    /// <returns>concatenated info string (string).</returns>
    public override string Text()
    {
      return (Uid + " " + Name);
    }


    /// <summary>
    /// Adds a new item assignment conditional to the list of assignments
    /// </summary>
    /// <param name="phase">cost code phase</param>
    /// <param name="item">cost code item</param>
    /// <param name="description">cost code description</param>
    /// <returns>new assignment info object</returns>
    public AssignmentInfo AddItem(string phase, string item, string description)
    {
      // Finds the first unused copy count, starting at 1, because IndexOfKey returns -1 only for
      // an absent key. For example, if "0 01 - 100" and "0 01 - 100 (2)" exist, copyCount ends at
      // 3.
      int found = 0;
      string sortKey = "";
      int copyCount = 0;
      while (found > -1)
      {
        copyCount++;
        sortKey = AssignmentInfo.BuildSortKey(phase, item, copyCount);
        found = Assignments.IndexOfKey(sortKey);
      }

      AssignmentInfo ai = new AssignmentInfo(
        this, phase, item, description, copyCount);
      // The list entry and the child node are added together. RemoveAssignment takes both away,
      // which keeps them in step.
      Assignments.Add(sortKey, ai);
      Node.Nodes.Add(ai.Node);

      // The project context menu is refreshed after every add. This needs a ProjectInfo ancestor.
      ProjectInfo projectInfo = FindType(typeof(ProjectInfo)) as ProjectInfo;
      projectInfo.UpdateContextMenu();
      return ai;
    }


    /// <summary>
    /// Adds a new assembly assignment conditional to the list of assignments
    /// </summary>
    /// <remarks>
    /// This method won't verify that the assembly code exists.  The
    /// assembly code will be checked when the takeoff action
    /// occurs.
    /// </remarks>
    /// <param name="assembly">estimator assembly name</param>
    /// <param name="description">assembly code description</param>
    /// <returns>new assignment info object</returns>
    public AssignmentInfo AddAssembly(string assembly, string description)
    {
      int found = 0;
      string sortKey = "";
      int copyCount = 0;
      while (found > -1)
      {
        copyCount++;
        // An empty item makes this an assembly key of the form "1 name".
        sortKey = AssignmentInfo.BuildSortKey(assembly, "", copyCount);
        found = Assignments.IndexOfKey(sortKey);
      }
      AssignmentInfo ai = new AssignmentInfo(
        this, assembly, "", description, copyCount);
      Assignments.Add(sortKey, ai);
      Node.Nodes.Add(ai.Node);

      ProjectInfo projectInfo = FindType(typeof(ProjectInfo)) as ProjectInfo;
      projectInfo.UpdateContextMenu();
      return ai;
    }


    /// <summary>
    /// Remove specified assignment from the list of Assigments.
    /// </summary>
    /// <param name="sortkey">assignment info sortkey (string)</param>
    public void RemoveAssignment(string sortkey)
    {
      // The SortedList indexer throws for a key that is not present, so the null check below only
      // covers a stored null value.
      AssignmentInfo ai = Assignments[sortkey];
      Tools.AssertLog(ai != null,
        "ConditionInfo.RemoveAssignment:  Assignment not found");
      if (ai != null)
      {
        Node.Nodes.Remove(ai.Node);
        Assignments.Remove(sortkey);
      }
      ProjectInfo projectInfo = FindType(typeof(ProjectInfo)) as ProjectInfo;
      projectInfo.UpdateContextMenu();
    }


    /// <summary>
    /// Copy the item, assembly and Mapping list from the source assignment
    /// object to a new assignment in this conditional.
    /// </summary>
    /// <param name="sourceAssignment">assignment to duplicate</param>
    public void ApplyAssignment(AssignmentInfo sourceAssignment)
    {
      //create a new item or assembly based on what the source is
      AssignmentInfo ai = null;
      // Item or assembly is decided by whether Phase is non-empty.
      if (sourceAssignment.IsItem())
      {
        ai = AddItem(sourceAssignment.Phase,
          sourceAssignment.Item, sourceAssignment.Description);
      }
      else
      {
        ai = AddAssembly(sourceAssignment.EstAssembly,
          sourceAssignment.Description);
      }

      if (ai == null)
      {
        Tools.AssertLog(false,
          "CondtionInfo.ApplyAssignment:  null assignment condition.");
        return;
      }

      //copy over the mappings from the source to the new assignment
      ai.ApplyMappings(sourceAssignment.Mappings);
    }


    /// <summary>
    /// Stores the information to the specified xml document object as a seperate
    /// xml element within the provided parent element.  This function should be
    /// overridden in all derived classes, at least to saving the extended properties
    /// of each derived class.  And it should also call this base class function,
    /// or duplicate it's functionality at the beginning of the function.
    /// </summary>
    /// <param name="element">the parent xml database entity (xml element)</param>
    public override void XmlStore(XmlElement element)
    {
      // Assignments are written as child elements of this element, which is where XmlLoad looks
      // for them.
      XmlElement entity = element.OwnerDocument.CreateElement(entCondition);
      element.AppendChild(entity);

      XmlAttribute prop = element.OwnerDocument.CreateAttribute(attName);
      prop.Value = Name;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attUID);
      prop.Value = Uid.ToString();
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attGUID);
      prop.Value = Guid;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attRefNum);
      prop.Value = RefNum.ToString();
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attConditionTypeUID);
      prop.Value = ConditionTypeUid.ToString();
      entity.Attributes.Append(prop);

      //each assignment adds itself to the xml document beneath condition element
      foreach (KeyValuePair<string, AssignmentInfo> kv in Assignments)
      {
        kv.Value.XmlStore(entity);
      }
    }


    /// <summary>
    /// loads the information from the specified xml document object from
    /// it's corresponding xml element.
    /// This function should be
    /// overridden in all derived classes, at least to restore the extended
    /// properties of each derived class. And it should also call this base
    /// class function, or duplicate it's functionality at the beginning,
    /// or end of the function.
    /// </summary>
    /// <param name="element">the parent xml database element (xml element)</param>
    public override void XmlLoad(XmlElement element)
    {
      //load assignment information
      foreach (XmlElement xmlElement in element.ChildNodes)
      {
        // Only assignments are rebuilt here. The condition's own attributes are not read by this
        // method.
        if (xmlElement.Name == AssignmentInfo.entAssignment)
        {
          //get the phase and item properties if available
          string phase = "";
          string item = "";
          string assembly = "";
          string description = "";
          try
          {
            // GetAttribute returns an empty string for a missing attribute, so an absent attribute
            // reads as empty.
            phase = xmlElement.GetAttribute(AssignmentInfo.attPhase);
            item = xmlElement.GetAttribute(AssignmentInfo.attItem);
            assembly = xmlElement.GetAttribute(AssignmentInfo.attEstAssembly);
            description = xmlElement.GetAttribute(AssignmentInfo.attDescription);
          }
          catch (Exception ex)
          {
            Tools.AssertLog(false, "ConditionInfo.XmlLoad: " +
              "Problem loading 'Phase', 'Item' or 'Assembly'." +
              System.Environment.NewLine +
              "Exception message=" + ex.Message);
            continue;
          }

          AssignmentInfo ai = null;
          // Exactly two shapes are accepted: phase plus item with no assembly, or assembly alone.
          // Any other combination is logged and skipped.
          if (phase.Length > 0 && item.Length > 0 && assembly.Length == 0)
          {
            //assignment is an item
            ai = AddItem(phase, item, description);
          }
          else if (assembly.Length > 0 && phase.Length == 0 && item.Length == 0)
          {
            //assignment is an assembly
            ai = AddAssembly(assembly, description);
          }
          else
          {
            Tools.AssertLog(false, "ConditionInfo.XmlLoad:  Unexpected property values" +
              System.Environment.NewLine + "Phase='" + phase + "';  Item='" + item +
              "';  Assembly='" + assembly + "'");
            continue;
          }
          //store the assignment information to the new object
          ai.XmlLoad(xmlElement);
        }
        else
        {
          Tools.AssertLog(false, "ConditionInfo.XmlLoad:  Unexpected xml element.");
        }
      }
    }


    /// <summary>
    /// Generate takeoff item/assembly assignments to OST 3.
    /// </summary>
    /// <param name="progressMessage">Where to display progress messages</param>
    public void GenerateToEstimate(
      ProgressMessage progressMessage)
    {
      // The condition must already be open in OST, because every quantity below is read from the
      // open condition.
      Tools.AssertLog(MainForm.GetOstOpen().ConditionUID ==
        this.Uid, "ConditionInfo.GenerateToEstimate: " +
        "Incorrect Condition selected");
      //progress message
      progressMessage(
        "Generating assignments from: " + Name + ", Ref#" + RefNum + Environment.NewLine,
        MessageType.informtion);

      //get settings
      OstSettings ost = new OstSettings();

      //skip conditions without quantities if selected in the settings
      if (ost.GetSkipZeroConditions())
      {
        // All three slots must be exactly zero to skip. Any read failure also skips the whole
        // condition.
        double mainQuantity = 0, depthQuantity = 0, heightQuantity = 0;
        try
        {
          // Slots 1 to 3 are the open condition's three quantities.
          mainQuantity = MainForm.GetOstOpen().get_ConditionQuantity(1);
          depthQuantity = MainForm.GetOstOpen().get_ConditionQuantity(2);
          heightQuantity = MainForm.GetOstOpen().get_ConditionQuantity(3);

          //if every quantity is zero, no takeoff is generated
          if (mainQuantity == 0.0d && depthQuantity == 0.0d && heightQuantity == 0.0d)
          {
            progressMessage(
              "   All of this condition's quantities are zero." + Environment.NewLine +
              "   Takeoff will not occur for this condition." + Environment.NewLine,
              MessageType.informtion);
            return;
          }
        }
        catch (Exception ex)
        {
          string errorMessage = "An unexpected exception occured while " +
            "accessing the OST condition." + System.Environment.NewLine +
            "Takeoff will not occur for this condition." + System.Environment.NewLine +
            "Exception message: " + ex.Message;
          Tools.AssertLog(false, errorMessage);
          progressMessage(
            errorMessage, MessageType.error);
          return;
        }
      }

      //generate assignments from this condition
      AssignmentInfo assignment = null;
      // An assignment that fails returns from its own method only, so the remaining assignments
      // still generate.
      foreach (KeyValuePair<string, AssignmentInfo> kv in Assignments)
      {
        assignment = kv.Value;
        assignment.GenerateToEstimate(progressMessage);
      }

      //output trailing newline
      progressMessage(Environment.NewLine, MessageType.informtion);
    }


    /// <summary>
    /// Gets ost condition quantity based on a property string 'from
    /// another info class'.
    /// </summary>
    /// <param name="propertyName">quantity property (string)</param>
    /// <param name="quantity">quantity as a number</param>
    /// <returns>true if the quantity was found</returns>
    public bool GetConditionQuantity(string propertyName, out double quantity)
    {
      OstSettingsAccessor ostSettingsAccessor =
        new OstSettingsAccessor();
      DatabaseInfo database = FindType(typeof(DatabaseInfo)) as DatabaseInfo;

      // A MeasureBase of 1 selects option 0; any other value selects option 1.
      int depthHeightOption = database.MeasureBase == 1 ? 0 : 1;
      if (propertyName == "Depth")
      {
        quantity = MainForm.GetOstOpen().get_ConditionDepth(depthHeightOption);
        return true;
      }
      if (propertyName == "Height")
      {
        quantity = MainForm.GetOstOpen().get_ConditionHeight(depthHeightOption);
        return true;
      }
      if (propertyName == "Thickness")
      {
        quantity = MainForm.GetOstOpen().get_ConditionThickness(depthHeightOption);
        return true;
      }
      if (propertyName == "Width")
      {
        quantity = MainForm.GetOstOpen().get_ConditionWidth(depthHeightOption);
        return true;
      }

      // A named quantity must have the form "Quantity N - name", which is at least 14 characters.
      // For example, "Quantity 2 - Area" gives mid "2" and qtyName "Area".
      if (propertyName.Length < 14)
      {
        quantity = 0.0d;
        return false;
      }
      string left = propertyName.Substring(0, 9);
      string mid = propertyName.Substring(9, 1);
      string right = propertyName.Substring(10, 3);
      Tools.AssertLog(left == "Quantity ", "ConditionInfo.GetConditionQuantity: " +
        "Quantity not found in correct place in property string.");
      Tools.AssertLog(
        string.Compare(mid, "1") >= 0 && string.Compare(mid, "3") <= 0,
        "ConditionInfo.GetConditionQuantity: " +
        "Quantity # not found in correct place in property string.");
      Tools.AssertLog(right == " - ",
        "ConditionInfo.GetConditionQuantity: " +
        "Dash not found in correct place in property string.");

      string qtyName = propertyName.Substring(13);

      quantity = 0.0d;

      Tools.AssertLog(MainForm.GetOstOpen().ConditionUID ==
        this.Uid, "ConditionInfo.GetConditionQuantity:  " +
        "Incorrect condition selected");
      //get the quantity info from the open condition's XML
      String ConditionXML = MainForm.GetOstOpen().ConditionXML;
      XmlNode conditionNode = null;
      Tools.GetNode(ConditionXML, "/XML_ROOT/BidCondition", true, out conditionNode);
      XmlNode attribute = null;
      String quantityDescriptionStr;
      // Checks each of the condition's three quantity slots and returns the first one whose
      // description name matches.
      for (int qInt = 1; qInt <= 3; qInt++)
      {
        if (conditionNode == null) continue;
        //get quantity description
        attribute = conditionNode.Attributes.GetNamedItem(
          "Quantity" + qInt.ToString());
        if (attribute == null) continue;
        quantityDescriptionStr = attribute.Value;

        // Convert.ToInt32 throws on a non-numeric attribute. An index of 0 marks an unused slot.
        int qIndex = System.Convert.ToInt32(quantityDescriptionStr);
        if (qIndex == 0)
        {
          continue;
        }
        else if (qIndex > 0 && qIndex < MainForm.ostQuantityNames.Length)
        {
          //convert to quantity
          if (qtyName == MainForm.ostQuantityNames[qIndex])
          {
            // Returns the value of slot qInt, the position of the matching slot, not qIndex.
            quantity = MainForm.GetOstOpen().get_ConditionQuantity(qInt);
            return true;
          }
        }
        else
        {
          Tools.AssertLog(false,
            "MainForm.DisplayConditionProperties:  " +
            "Invalid Quantity description index: " + quantityDescriptionStr);
        }
      }
      // Returns false when no slot matches, with quantity left at 0.
      return false;
    }
  }
}
