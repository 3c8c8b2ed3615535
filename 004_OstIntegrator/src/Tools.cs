/*
 * Static helpers shared across the integrator. They cover path and value conversions that fall
 * back to defaults instead of throwing, XML lookups that parse a string and run one XPath query,
 * event-log writers, a database error message box, cursor switching and tree expansion. Many of
 * them report problems through AssertLog, which writes to the estimating event log only when its
 * condition is false. Callers of those helpers therefore get a default value and a log entry
 * rather than an exception.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Sage.EstEventLogger;

namespace OstIntegrator
{
    class Tools
    {
        /// <summary>
        /// Returns the text after the last backslash, ignoring trailing ones: "C:\Data\Jobs\" is
        /// trimmed to "C:\Data\Jobs" and gives "Jobs". A string with no backslash comes back
        /// unchanged.
        /// </summary>
        public static string LastPathSegment(string path)
        {
            string lastseg = path;
            lastseg = lastseg.TrimEnd(new char[] { '\\' });
            int index = lastseg.LastIndexOf('\u005c');
            if (index >= 0)
            {
                lastseg = lastseg.Substring(index + 1);
            }
            return lastseg;
        }

        /// <summary>
        /// Returns "" for null; if ToString throws, the exception is logged and the result is also
        /// "".
        /// </summary>
        public static string ConvertObjectToStringEx(object obj)
        {
            string str = "";
            try
            {
                if (obj != null)
                    str = obj.ToString();
            }
            catch (Exception e)
            {
                Tools.AssertLog(false, "MainForm.ConvertObjectToStringEx - Unexpected object type.\n" + e.Message);
            }
            return str;
        }

        public static double ConvertStringToDoubleEx(object obj)
        {
            if (obj is string)
            {
                string str = obj as string;
                if (str.Length == 0)
                    return 0.0;
                try
                {
                    return System.Convert.ToDouble(str);
                }
                catch
                {
                    Tools.AssertLog(false, "MainForm.ConvertStringToDoubleEx: Invalid encoding for double");
                }
            }
            Tools.AssertLog(false, "MainForm.ConvertStringToDoubleEx: Wrong object type");
            return 0.0;
        }

        /// <summary>
        /// Empty units become "?": property "LF" with an empty variable gives "?/LF", or "LF/?"
        /// when invert is true.
        /// </summary>
        public static string BuildConversionUnit(string propertyUnit, string variableUnit, bool invert)
        {
            string property = propertyUnit.Length == 0 ? "?" : propertyUnit;
            string variable = variableUnit.Length == 0 ? "?" : variableUnit;
            if (invert)
                return property.ToString() + "/" + variable.ToString();
            return variable.ToString() + "/" + property.ToString();
        }

        public static bool NullOrEmpty(string str)
        {
            if (str == null)
                return true;
            else if (str.Length == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Parses xmlData on every call and returns the first node that matches the XPath. complain
        /// only controls whether a missing node is logged; malformed XML or a bad XPath is always
        /// logged, and the call then returns false with xmlNode null.
        /// </summary>
        public static bool GetNode(string xmlData, string xmlPath, bool complain, out XmlNode xmlNode)
        {
            xmlNode = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlData);
                xmlNode = doc.SelectSingleNode(xmlPath);
                if (complain)
                    Tools.AssertLog(null != xmlNode, "GetNode:  '" + xmlPath + "' elemeint is missing.");
                if (xmlNode != null)
                    return true;
            }
            catch (Exception e)
            {
                Tools.AssertLog(false, "Exception caught while searchng XML: xmlPath=" + xmlPath + "; exception=" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Works like GetNode and then reads the named attribute; xmlValue stays "" unless the
        /// attribute is found.
        /// </summary>
        public static bool GetAttribute(string xmlData, string xmlPath, string xmlAttribute, bool complain, out string xmlValue)
        {
            xmlValue = "";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlData);
                XmlNode xmlNode = doc.SelectSingleNode(xmlPath);
                if (complain)
                    Tools.AssertLog(null != xmlNode, "GetAttribute:  '" + xmlPath + "' elemeint is missing.");
                if (xmlNode != null)
                {
                    XmlNode xmlAttribNode = xmlNode.Attributes.GetNamedItem(xmlAttribute);
                    if (complain)
                        Tools.AssertLog(null != xmlAttribNode, "GetAttribute:  '" + xmlAttribute + "' attribute is missing.");
                    if (xmlAttribNode != null)
                    {
                        xmlValue = xmlAttribNode.Value;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Tools.AssertLog(false, "Exception caught while searchng XML: xmlPath=" + xmlPath + "; xmlAttribute=" + xmlAttribute +
                        "; exception=" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Logs only when the condition is false, so passing false always writes the message.
        /// </summary>
        public static void AssertLog(bool assertCondition, string message)
        {
            if (!assertCondition)
                LogError(message);
        }

        /// <summary>
        /// Each log method puts a fixed header line in front of the message.
        /// </summary>
        public static void LogError(string message)
        {
            EstimatingEventLogger.WriteErrorMessage(EstimatingEventSource.OstIntegrator, "Estimating OST Integrator" + Environment.NewLine + message);
        }

        public static void LogWarning(string message)
        {
            EstimatingEventLogger.WriteWarningMessage(EstimatingEventSource.OstIntegrator, "Estimating OST Integrator" + Environment.NewLine + message);
        }

        public static void LogInfo(string message)
        {
            EstimatingEventLogger.WriteInfoMessage(EstimatingEventSource.OstIntegrator, "Estimating OST Integrator" + Environment.NewLine + message);
        }

        public static bool IsDecimal(string input)
        {
            try
            {
                Convert.ToDouble(input);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// "42" returns true, while "2.5" and values outside the Int32 range make Convert.ToInt32
        /// throw and return false.
        /// </summary>
        public static bool IsInteger(string input)
        {
            try
            {
                Convert.ToInt32(input);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a modal message box with the database name and the component's error text.
        /// </summary>
        public static void DatabaseAccessErrorMessage(string dbName, string dbError)
        {
            MessageBox.Show("The application was unable to access information in the following OST database:" + Environment.NewLine +
                "  " + dbName + Environment.NewLine + Environment.NewLine + "The information displayed may not be complete." +
                "  This can be caused by: Security settings, Connection errors, or other database problems." +
                Environment.NewLine + Environment.NewLine + "The error message returned by the component is:" + Environment.NewLine +
                "\"" + dbError + "\"", "Database Access Error");
        }

        /// <summary>
        /// WaitCursor is routed through DisplayWaitCursor so that Application.UseWaitCursor is also
        /// set, while any other cursor clears it. The CursorSetting is created before the change
        /// and is meant to be passed to RestoreCursor later.
        /// </summary>
        public static CursorSetting DisplayCursor(Cursor newCursor)
        {
            if (newCursor == Cursors.WaitCursor)
                return DisplayWaitCursor();
            CursorSetting cursor = new CursorSetting();
            Cursor.Current = newCursor;
            Application.UseWaitCursor = false;
            // DoEvents processes pending messages so the cursor change shows at once.
            Application.DoEvents();
            return cursor;
        }

        public static CursorSetting DisplayWaitCursor()
        {
            CursorSetting cursor = new CursorSetting();
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Application.UseWaitCursor = true;
            Application.DoEvents();
            return cursor;
        }

        /// <summary>
        /// Restores the cursor and the UseWaitCursor state stored in the CursorSetting's fields.
        /// </summary>
        public static void RestoreCursor(CursorSetting prevCursor)
        {
            Cursor.Current = prevCursor.m_cursor;
            Application.UseWaitCursor = prevCursor.m_useWaitCursorState;
            Application.DoEvents();
        }

        /// <summary>
        /// Expands node first and then each descendant, recursing depth first.
        /// </summary>
        public static void ExpandAll(TreeNode node)
        {
            node.Expand();
            foreach (TreeNode childNode in node.Nodes)
            {
                Tools.ExpandAll(childNode);
            }
        }

        /// <summary>
        /// Collapses node before its descendants, recursing through every level.
        /// </summary>
        public static void CollapseAll(TreeNode node)
        {
            node.Collapse();
            foreach (TreeNode childNode in node.Nodes)
            {
                Tools.CollapseAll(childNode);
            }
        }

    }
}
