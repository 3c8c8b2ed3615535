using System.Collections;
using System.Windows.Forms;

namespace OstIntegrator
{
  /// <summary>
  /// Sorts Info node objects
  /// </summary>
  public class InfoNodeSorter : IComparer
  {
    /// <summary>
    /// Compare sort keys of TreeNode objects.
    /// </summary>
    /// <remarks>
    /// This method expects a TreeNode with a Tag that is a derivative
    /// of the common Info base
    /// class: ProjectInfo, ConditionInfo or AssignmentInfo
    /// </remarks>
    /// <param name="x">the first object to compare</param>
    /// <param name="y">the second obeject to compare</param>
    /// <returns>basic compare result: -1, 0 or 1</returns>
    public int Compare(object x, object y)
    {
      // Both arguments must be TreeNodes. Any other object becomes null and the Tag access throws.
      TreeNode tn1 = x as TreeNode;
      TreeNode tn2 = y as TreeNode;
      //if both nodes are conditions, sort on reference number
      if (tn1.Tag is ConditionInfo && tn2.Tag is ConditionInfo)
      {
        ConditionInfo c1 = tn1.Tag as ConditionInfo;
        ConditionInfo c2 = tn2.Tag as ConditionInfo;
        // Two conditions are ordered by ascending RefNum, using the sign of the difference.
        return c1.RefNum - c2.RefNum;
      }
      else if (tn1.Tag is InfoNode && tn2.Tag is InfoNode)
      {
        InfoNode info1 = tn1.Tag as InfoNode;
        InfoNode info2 = tn2.Tag as InfoNode;
        // All other nodes are ordered by culture-sensitive comparison of their sort keys. Items
        // sort before assemblies because of their "0 " and "1 " prefixes.
        return string.Compare(info1.SortKey, info2.SortKey);
      }
      else
      {
        Tools.AssertLog(false,
          "InfoNodeSorter.Compare: Unexpected tag object type.");
        return 0;
      }
    }
  }
}
