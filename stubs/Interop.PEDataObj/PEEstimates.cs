// Stand-in for the estimating application's COM server: the open estimates, keyed by file path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEEstimates : IPEEstimates
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private readonly Dictionary<string, PEEstimate> m_open = new Dictionary<string, PEEstimate>(StringComparer.OrdinalIgnoreCase);

        private static string FilePath(string name)
        {
            if (Path.GetExtension(name).Length == 0)
            {
                name += ".pee";
            }
            return Path.GetFullPath(name);
        }

        public IPEEstimate QuickCreate(string name, string password, string databasePath)
        {
            string path = FilePath(name);
            if (File.Exists(path) || m_open.ContainsKey(path))
            {
                throw new COMException("The estimate '" + path + "' already exists.", E_FAIL);
            }
            var document = new XmlDocument();
            XmlElement root = document.CreateElement("Estimate");
            root.SetAttribute("Database", databasePath ?? "");
            document.AppendChild(root);
            var estimate = new PEEstimate(document, path);
            try
            {
                estimate.Save();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new COMException("The estimate '" + path + "' cannot be created: " + ex.Message, E_FAIL);
            }
            m_open[path] = estimate;
            return estimate;
        }

        public IPEEstimate QuickConnect(string name, string password)
        {
            string path = FilePath(name);
            PEEstimate estimate;
            if (m_open.TryGetValue(path, out estimate))
            {
                return estimate;
            }
            var document = new XmlDocument();
            try
            {
                document.Load(path);
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException)
            {
                throw new COMException("The estimate '" + path + "' cannot be opened: " + ex.Message, E_FAIL);
            }
            if (document.DocumentElement.Name != "Estimate")
            {
                throw new COMException("'" + path + "' is no estimate.", E_FAIL);
            }
            estimate = new PEEstimate(document, path);
            m_open[path] = estimate;
            return estimate;
        }

        public void Close(string name)
        {
            string path = FilePath(name);
            PEEstimate estimate;
            if (m_open.TryGetValue(path, out estimate))
            {
                estimate.Save();
                m_open.Remove(path);
            }
        }
    }
}
