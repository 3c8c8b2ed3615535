using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ost3xLib;
using System.Xml;

namespace OstIntegrator
{
  /// <summary>
  /// Represents an Assignment object (within an Ost Condition)
  /// </summary>
  /// <remarks>
  /// This class is used to store extended information related
  /// to an assignment of either a cost item or cost assembly.
  /// This includes a treenode object that where informaiton can
  /// be displayed and managed by a TreeView.
  /// </remarks>
  public class AssignmentInfo : InfoNode
  {
    /// <summary>
    /// Xml entity name for an assignment.
    /// </summary>
    public const string entAssignment = "Assignment";
    /// <summary>
    /// Property name in Entity for Phase
    /// </summary>
    public const string attPhase = "Phase";
    /// <summary>
    /// Property name in Entity for Item
    /// </summary>
    public const string attItem = "Item";
    /// <summary>
    /// Property name in Entity for Assembly
    /// </summary>
    public const string attEstAssembly = "EstAssembly";
    /// <summary>
    /// Property name in Entity for Description
    /// </summary>
    public const string attDescription = "Description";

    /// <summary>
    /// Phase property
    /// </summary>
    public string Phase
    {
      get;
      set;
    }


    /// <summary>
    /// Item property
    /// </summary>
    public string Item
    {
      get;
      set;
    }


    /// <summary>
    /// EstAssembly property
    /// </summary>
    public string EstAssembly
    {
      get;
      set;
    }


    /// <summary>
    /// Description property
    /// </summary>
    public string Description
    {
      get;
      set;
    }


    /// <summary>
    /// CopyCount property
    /// </summary>
    public int CopyCount
    {
      get;
      set;
    }


    /// <summary>
    /// Mappings between condition property values and estimate value formulas.
    /// </summary>
    public Dictionary<string, MappingInfo> Mappings =
      new Dictionary<string, MappingInfo>();


    /// <summary>
    /// Constructor for AssignmentInfo class
    /// </summary>
    /// <remarks>
    /// Only set up to accept cost code assignments
    /// not assembly type estimate assignments
    /// </remarks>
    /// <param name="parent">parent condition info object</param>
    /// <param name="key1">phase or assembly name</param>
    /// <param name="key2">item name, (may be empty for assemblies)</param>
    /// <param name="description">item description</param>
    /// <param name="copyCount">number of assignents previously added</param>
    public AssignmentInfo(
      ConditionInfo parent,
      string key1,
      string key2,
      string description,
      int copyCount)
    {
      // Parent must be set before OnLine is copied from it.
      Parent = parent;
      OnLine = parent.OnLine;
      Description = description;
      CopyCount = copyCount;

      SortKey = BuildSortKey(key1, key2, copyCount);
      Node = new TreeNode();
      Node.Tag = this;
      // An empty key2 marks an assembly, the same rule that BuildSortKey uses.
      if (key2.Length > 0)
      {
        Phase = key1;
        Item = key2;
        EstAssembly = "";
        Node.Text = Phase.Trim() + " " + Item.Trim() + " - " + Description;
        Node.ImageIndex = 3;
        Node.SelectedImageIndex = 3;
        Node.ContextMenu = new ContextMenu();
        MenuItem menuItem = new MenuItem("&Remove Item assignment",
          new EventHandler(MenuItem_RemoveAssignment_Click), Shortcut.Del);
        Node.ContextMenu.MenuItems.Add(menuItem);
      }
      else
      {
        EstAssembly = key1;
        Phase = "";
        Item = "";
        Node.Text = EstAssembly.Trim() + " - " + Description;
        Node.ImageIndex = 4;
        Node.SelectedImageIndex = 4;
        Node.ContextMenu = new ContextMenu();
        MenuItem menuItem = new MenuItem("&Remove Assembly assignment",
          new EventHandler(MenuItem_RemoveAssignment_Click), Shortcut.Del);
        Node.ContextMenu.MenuItems.Add(menuItem);
      }
    }


    /// <summary>
    /// Handle click on remove assignment menu
    /// </summary>
    /// <param name="sender">object creating message</param>
    /// <param name="e">parameters</param>
    public void MenuItem_RemoveAssignment_Click(object sender, EventArgs e)
    {
      TreeView tv = GetTreeView();
      tv.SelectedNode = Node;
      RemoveAssignment(true);
    }


    /// <summary>
    /// Removes this assignment from its Condition's list of Assignments.
    /// </summary>
    /// <param name="ask">whether to ask for conformation</param>
    public void RemoveAssignment(bool ask)
    {
      // When ask is false, the assignment is removed without confirmation.
      bool remove = !ask;
      if (ask)
      {
        Node.TreeView.SelectedNode = Node;

        string type = AssignmentInfo.attItem;
        if (IsAssembly())
        {
          type = "Assembly";
        }
        // The default button is No, so pressing Enter keeps the assignment.
        DialogResult result =
          MessageBox.Show("Are you sure you want to remove this " +
           type + " assignment?",
          "Remove " + type + " Assignment",
           MessageBoxButtons.YesNo, MessageBoxIcon.Question,
           MessageBoxDefaultButton.Button2);
        remove = (result == DialogResult.Yes);
      }
      if (remove)
      {
        ConditionInfo ci = Parent as ConditionInfo;
        ci.RemoveAssignment(SortKey);
        // Parent is cleared after removal, so later calls that use Parent will not find a
        // condition.
        Parent = null;
      }
    }


    /// <summary>
    /// Builds a sorkey from the specified information
    /// </summary>
    /// <param name="key1">phase or assembly name</param>
    /// <param name="key2">item name, (may be empty for assemblies)</param>
    /// <param name="copyCount">number of assignents previously added</param>
    /// <returns>sortkey string</returns>
    public static string BuildSortKey(
      string key1, string key2, int copyCount)
    {
      // The "0 " prefix sorts items ahead of assemblies, which use "1 ". For example, ("01",
      // "100", 1) gives "0 01 - 100"; with a copy count of 2 it gives "0 01 - 100 (2)".
      string retstr = "";
      if (key2.Length > 0)
      {
        //sortkey consists of reverse phase-item pair
        retstr = "0 " + key1 + " - " + key2;
      }
      else
      {
        //for assemblies the key 1 is an assembly name
        retstr = "1 " + key1;
      }
      if (copyCount > 1)
      {
        retstr += " (" + copyCount + ")";
      }
      return retstr;
    }


    /// <summary>
    /// Determines if the Assignment is a cost item type or not
    /// </summary>
    /// <returns>true if this is an item assignment</returns>
    public bool IsItem()
    {
      // Item status depends on Phase alone. The assertion only logs an inconsistency; it does not
      // change the result.
      if (Phase.Length > 0)
      {
        Tools.AssertLog((Item.Length > 0 && EstAssembly.Length == 0),
          "AssignmentInfo.IsItem:  Inconsistant Phase/Item/Assembly settings:" +
          System.Environment.NewLine + "Phase='" + Phase +
          "';  Item='" + Item + "';  Assembly='" + EstAssembly + "'");
        return true;
      }
      else
      {
        return false;
      }
    }


    /// <summary>
    /// Determines if the Assignment is a cost assembly type or not
    /// </summary>
    /// <returns>true if this is an assembly assignment</returns>
    public bool IsAssembly()
    {
      if (EstAssembly.Length > 0)
      {
        Tools.AssertLog((Item.Length == 0 && Phase.Length == 0),
          "AssignmentInfo.IsAssembly:  Inconsistant Phase/Item/Assembly settings:" +
          System.Environment.NewLine + "Phase='" + Phase +
          "';  Item='" + Item + "';  Assembly='" + EstAssembly + "'");
        return true;
      }
      else
      {
        return false;
      }
    }


    /// <summary>
    /// Clear the mappings from this assignment
    /// </summary>
    public override void Clear()
    {
      Mappings.Clear();
    }


    /// <summary>
    /// Returns image index depending on what type of condition node this is.
    /// </summary>
    /// <returns>image index int</returns>
    public override int ImageIndex()
    {
      return 1;
    }


    /// <summary>
    /// Builds text from infomation object property values
    /// </summary>
    /// <returns>concatenated info string (string).</returns>
    public override string Text()
    {
      if (IsItem())
      {
        return (Phase.Trim() + " " + Item.Trim() + " - " + Description);
      }
      else
      {
        return (EstAssembly.Trim() + " - " + Description);
      }
    }


    /// <summary>
    /// Copy the assignment Mappings from the source list to the this assignment
    /// </summary>
    /// <param name="sourceMappings">source list of mappings to copy</param>
    public void ApplyMappings(Dictionary<string, MappingInfo> sourceMappings)
    {
      foreach (KeyValuePair<string, MappingInfo> kv in sourceMappings)
      {
        //clone makes a copy of the information;
        MappingInfo mapping = kv.Value.Clone() as MappingInfo;
        // Dictionary.Add throws if this assignment already holds the same variable name.
        Mappings.Add(kv.Key, mapping);
      }
    }


    /// <summary>
    /// Stores the information to the specified xml document object as a seperate
    /// xml element within the provided parent element. This function should be
    /// overridden in all derived classes, at least to saving the extended properties
    /// of each derived class. And it should also call this base class function,
    /// or duplicate it's functionality at the beginning of the function.
    /// </summary>
    /// <param name="element">the parent xml database element (xml element)</param>
    public override void XmlStore(XmlElement element)
    {
      XmlElement entity = element.OwnerDocument.CreateElement(entAssignment);
      element.AppendChild(entity);

      XmlAttribute prop = element.OwnerDocument.CreateAttribute(attPhase);
      prop.Value = Phase;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attItem);
      prop.Value = Item;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attEstAssembly);
      prop.Value = EstAssembly;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attDescription);
      prop.Value = Description;
      entity.Attributes.Append(prop);

      //each Mapping adds itself to the xml document beneath this assignment element
      foreach (KeyValuePair<string, MappingInfo> kv in Mappings)
      {
        kv.Value.XmlStore(entity);
      }
    }


    /// <summary>
    /// loads the information from the specified xml document object from
    /// it's corresponding xml element. This function should be
    /// overridden in all derived classes, at least to restore the extended
    /// properties of each derived class. And it should also call this base
    /// class function, or duplicate it's functionality at the beginning,
    /// or end of the function.
    /// </summary>
    /// <param name="element">the parent xml database element (xml element)</param>
    public override void XmlLoad(XmlElement element)
    {
      //load mapping information
      foreach (XmlElement xmlElement in element.ChildNodes)
      {
        if (xmlElement.Name == MappingInfo.entMapping)
        {
          //get the var name property if available
          string varName = "";
          string propertyName = "";
          string conversion = "";
          bool invert = false;
          string quantity = "";
          try
          {
            varName = xmlElement.GetAttribute(MappingInfo.attVariableName);
            propertyName = xmlElement.GetAttribute(MappingInfo.attPropertyName);
            conversion = xmlElement.GetAttribute(MappingInfo.attConversionFactor);
            // Only the exact string "true" yields true.
            invert = (xmlElement.GetAttribute(MappingInfo.attInvertFactor) ==
              "true") ? true : false;
            quantity = xmlElement.GetAttribute(MappingInfo.attQuantity);
          }
          catch (Exception ex)
          {
            Tools.AssertLog(false, "AssignmentInfo.XmlLoad: " +
              "Problem loading an AssignmentInfo property." +
              System.Environment.NewLine +
              "Exception message=" + ex.Message);
            continue;
          }

          MappingInfo mi = new MappingInfo(varName);
          mi.PropertyName = propertyName;
          mi.ConversionFactor = conversion;
          mi.InvertFactor = invert;
          mi.Quantity = quantity;

          // Add throws on a repeated VariableName in the file, and the try block above does not
          // cover this call.
          Mappings.Add(varName, mi);
        }
        else
        {
          Tools.AssertLog(false, "AssignmentInfo.XmlLoad:  " +
            "Unexpected xml element.");
        }
      }
    }


    /// <summary>
    /// Generate takeoff assignment to OST 3.
    /// </summary>
    /// <param name="progressMessage">Where to display progress messages</param>
    public void GenerateToEstimate(
      ProgressMessage progressMessage)
    {
      OstSettings ost = new OstSettings();
      List<string> variablesList = new List<string>();

      Tools.AssertLog(Parent is ConditionInfo,
        "AssignmentInfo.GenerateToEstimate: Parent is not a ConditionInfo object.");
      ConditionInfo conditionInfo = Parent as ConditionInfo;
      Tools.AssertLog(conditionInfo != null,
        "AssignmentInfo.GenerateToEstimate: ConditionInfo object is null.");

      //loop through mappings
      MappingInfo mapping = null;
      string name;
      string value;
      double quantity;
      double factor;
      double total;
      // The variables array alternates name and value: name1, value1, name2, value2 and so on.
      foreach (KeyValuePair<string, MappingInfo> kv in Mappings)
      {
        mapping = kv.Value;
        name = mapping.VariableName;
        value = "";

        //if the property is not given, use the simple expression textbox
        if (Tools.NullOrEmpty(mapping.PropertyName))
        {
          // With no property name, the literal Quantity text is passed through unchanged.
          value = mapping.Quantity;
          if (value == null)
          {
            Tools.AssertLog(false,
              "AssignmentInfo.GenerateToEstimate: Variable value is null.");
            value = "";
          }
        }
        else
        {
          //get the quantity, if not found, log and generate no items
          quantity = 0;
          factor = 1;
          // A single missing quantity aborts the whole assignment, and no takeoff is generated for
          // it.
          if (!conditionInfo.GetConditionQuantity(
            mapping.PropertyName, out quantity))
          {
            progressMessage("Condition quantity not found:" +
              Environment.NewLine +
              "  Variable name = '" + mapping.VariableName + "'" + Environment.NewLine +
              "  Quantity name = '" + mapping.PropertyName + "'" + Environment.NewLine,
              MessageType.error);
            return;
          }

          //get conversion factor
          if (!Tools.NullOrEmpty(mapping.ConversionFactor))
          {
            try
            {
              factor = Convert.ToDouble(mapping.ConversionFactor);
            }
            catch (Exception)
            {
              //invalid conversion factor, generate no takeoff
              progressMessage("Invalid conversion factor:" +
                Environment.NewLine +
                "  Variable name = '" + mapping.VariableName + "'" + Environment.NewLine +
                "  Quantity name = '" + mapping.PropertyName + "'" + Environment.NewLine +
                "  Conversion    = '" + mapping.ConversionFactor + "'" + Environment.NewLine,
                MessageType.error);
              return;
            }
          }

          //calculate total value
          total = mapping.InvertFactor ? quantity / factor : quantity * factor;

          //convert to three decimal places at most
          total = Math.Round(total, 3);

          //convert result to a string and append it to list
          value = total.ToString();
        }

        //add variable/value pairs to dynamic variables list
        variablesList.Add(name);
        variablesList.Add(value);
      }

      //convert to an array
      String[] variables = variablesList.ToArray();

      //generate the item
      string msg = "";
      bool success = true;

      //retrieve Project UID
      ProjectInfo projectInfo = FindType(typeof(ProjectInfo)) as ProjectInfo;

      //should append condition name?
      bool appendConditionName = ost.GetAppendConditionName();

      if (IsItem())
      {
        progressMessage("Generating item:  " + Phase.Trim() + "   " + Item.Trim() + " - " +
          Description + Environment.NewLine, MessageType.informtion);
        success = MainForm.GetEstimatingWrapper().TakeoffItem(Phase,
          Item, conditionInfo.RefNum, conditionInfo.Name,
          appendConditionName, conditionInfo.Guid, projectInfo.Guid,
          variables, out msg);
      }
      else
      {
        progressMessage("Generating assembly: " + EstAssembly.Trim() +
          " - " + Description + Environment.NewLine, MessageType.informtion);
        success = MainForm.GetEstimatingWrapper().TakeoffAssembly(
          EstAssembly,
          conditionInfo.Name, appendConditionName,
          conditionInfo.Guid,
          projectInfo.Guid,
          variables, out msg);
      }

      // An empty msg means the wrapper reported nothing, so no summary line is shown.
      if (msg.Length > 0)
      {
        string type = IsItem() ? "item" : "assembly";
        if (success)
        {
          msg = msg + "Warning:  Problems occurred while generating this " + type +
            ".  Review the above warnings for more information." +
            Environment.NewLine;
          progressMessage(msg, MessageType.warning);
        }
        else
        {
          msg = msg + "Error:  This " + type +
            " will not be generated due to the reasons listed above." +
            Environment.NewLine;
          progressMessage(msg, MessageType.error);
        }
      }
    }
  }
}
