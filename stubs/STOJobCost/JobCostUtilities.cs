// Stand-in for STOJobCost.JobCostUtilities of the maker's job-cost library: reading attributes and
// <Settings> XML, merging job-cost data documents, escaping, and reporting.
using System;
using System.Diagnostics;
using System.Security;
using System.Text;
using System.Xml;

namespace STOJobCost
{
    public static class JobCostUtilities
    {
        /// <summary>The attribute of the node at strPath/strSubPath, or "" when absent and not required.</summary>
        public static string GetNodeAttributeValue(XmlDocument document, string strPath, string strSubPath, string strAttribute, bool bRequired)
        {
            return GetNodeAttributeValue(document, strPath + "/" + strSubPath, strAttribute, bRequired);
        }

        public static string GetNodeAttributeValue(XmlDocument document, string strPath, string strAttribute, bool bRequired)
        {
            XmlNode node = document.SelectSingleNode(strPath);
            if (node == null)
            {
                if (bRequired)
                    throw new JobCostException(string.Format("Required element '{0}' is missing", strPath));
                return "";
            }
            return GetNodeAttributeValue(strPath, node, strAttribute, bRequired);
        }

        public static string GetNodeAttributeValue(string strPath, XmlNode node, string strAttribute, bool bRequired)
        {
            XmlAttribute attribute = GetNodeAttribute(strPath, node, strAttribute, bRequired);
            return attribute == null ? "" : attribute.Value;
        }

        public static XmlAttribute GetNodeAttribute(string strPath, XmlNode node, string strAttribute, bool bRequired)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[strAttribute];
            if (attribute == null && bRequired)
                throw new JobCostException(string.Format("Element '{0}' is missing required attribute '{1}'", strPath, strAttribute));
            return attribute;
        }

        /// <summary>The Value of Setting[@Name=strName] in a &lt;Settings&gt; document, or "".</summary>
        public static string GetSetting(string strSettings, string strName)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(strSettings);
            foreach (XmlElement setting in document.SelectNodes("//Setting"))
            {
                if (setting.GetAttribute("Name") == strName)
                    return setting.GetAttribute("Value");
            }
            return "";
        }

        /// <summary>The Setting elements of a &lt;Settings&gt; document as XML text.</summary>
        public static string ExtractAllSettings(string strSettings)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(strSettings);
            StringBuilder sb = new StringBuilder();
            foreach (XmlNode setting in document.SelectNodes("//Setting"))
                sb.Append(setting.OuterXml);
            return sb.ToString();
        }

        public static string EscapeXML(string strValue)
        {
            return strValue == null ? "" : SecurityElement.Escape(strValue);
        }

        /// <summary>Appends the children of strXML's root element to the root element of xdDocument.</summary>
        public static void MergeXML(string strXML, ref XmlDocument xdDocument)
        {
            XmlDocument source = new XmlDocument();
            source.LoadXml(strXML);
            foreach (XmlNode child in source.DocumentElement.ChildNodes)
                xdDocument.DocumentElement.AppendChild(xdDocument.ImportNode(child, true));
        }

        /// <summary>A diagnostic message, written to the trace listeners.</summary>
        public static void ShowMessage(string strMessage)
        {
            Trace.WriteLine(strMessage, "STOJobCost");
        }

        public static void ReportError(Exception X)
        {
            Trace.WriteLine(X.ToString(), "STOJobCost");
        }
    }
}
